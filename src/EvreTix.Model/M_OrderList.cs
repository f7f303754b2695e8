/*
 * Holds an order's number, type, amounts and status flags. In the OrderList tests the Delivery
 * column holds a ZL_Deliver id, and that method's fee is added when the order is marked paid.
 */
namespace EvreTix.Model
{
    /// <summary>
    /// 订单
    /// </summary>
    public class M_OrderList
    {
        public int id { get; set; }
        public string OrderNo { get; set; } = "";
        public int Ordertype { get; set; }
        public double Ordersamount { get; set; }
        public double Receivablesamount { get; set; }
        public int Paymentstatus { get; set; }
        public int Settle { get; set; }
        public int Aside { get; set; }
        public int Delivery { get; set; }
    }
}
