/*
 * Queries, deletes and updates orders in ZL_Orderinfo. Every read goes through Select, which
 * appends the caller's condition to one fixed query sorted by id descending, so results always
 * list newer ids first. Most public reads also restrict Ordertype to the given types.
 * GetOrderListByid with one argument passes null for types so that this filter is skipped.
 */
using System.Data;
using System.Data.SqlClient;
using EvreTix.Common;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 订单; types为页面给出的订单类型列表, 如"0,4"
    /// </summary>
    public class B_OrderList
    {
        /// <summary>
        /// where must be a complete SQL condition, and any parameter it names must be passed in sp.
        /// </summary>
        private static DataTable Select(string where, params SqlParameter[] sp)
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "select * from ZL_Orderinfo where " + where + " order by id desc", sp);
        }

        public DataTable GetOrderListByOrderType(string types)
        {
            return Select("Ordertype in (" + types + ")");
        }

        /// <summary>type: 1等待确认, 2已经确认, 3等待汇款, 4已经汇款, 5配送中, 6已发货</summary>
        public DataTable GetOrderListtype(int type, string types)
        {
            // Indexed by type - 1: type 1 selects OrderStatus<>1, type 2 selects OrderStatus=1,
            // and so on up to type 6 with StateLogistics=1; a type outside 1..6 throws
            // IndexOutOfRangeException.
            string[] states = { "OrderStatus<>1", "OrderStatus=1", "Paymentstatus<>1", "Paymentstatus=1", "StateLogistics<>1", "StateLogistics=1" };
            return Select(states[type - 1] + " and Ordertype in (" + types + ")");
        }

        /// <summary>souchtype: 2用户名, 其余订单号</summary>
        public DataTable Getsouchinfo(int souchtype, string key, string types)
        {
            // The key is wrapped in % so it matches anywhere in the field, e.g. key "123" finds
            // order number "A1234"; every souchtype other than 2 searches OrderNo.
            return Select((souchtype == 2 ? "AddUser" : "OrderNo") + " like @key and Ordertype in (" + types + ")", new SqlParameter("key", "%" + key + "%"));
        }

        public DataTable GetOrderListAll()
        {
            // 1=1 gives Select a condition that is always true, so all orders come back.
            return Select("1=1");
        }

        public M_OrderList GetOrderListByid(int id)
        {
            return GetOrderListByid(id, null);
        }

        /// <summary>不存在时返回空的订单信息</summary>
        public M_OrderList GetOrderListByid(int id, string types)
        {
            // With types null the Ordertype filter is left out entirely; otherwise an order whose
            // type is outside the list yields the empty model.
            DataTable dt = Select("id=@id" + (types == null ? "" : " and Ordertype in (" + types + ")"), new SqlParameter("id", id));
            M_OrderList model = new M_OrderList();
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                model.id = DataConverter.CLng(dr["id"]);
                model.OrderNo = dr["OrderNo"].ToString();
                model.Ordertype = DataConverter.CLng(dr["Ordertype"]);
                model.Ordersamount = DataConverter.CDouble(dr["Ordersamount"]);
                model.Receivablesamount = DataConverter.CDouble(dr["Receivablesamount"]);
                model.Paymentstatus = DataConverter.CLng(dr["Paymentstatus"]);
                model.Settle = DataConverter.CLng(dr["Settle"]);
                model.Aside = DataConverter.CLng(dr["Aside"]);
                model.Delivery = DataConverter.CLng(dr["Delivery"]);
            }
            return model;
        }

        public DataTable GetOrderbyOrderNo(string orderNo, string types)
        {
            return Select("OrderNo=@OrderNo and Ordertype in (" + types + ")", new SqlParameter("OrderNo", orderNo));
        }

        public DataTable GetOrderbyOrderlist(string ids)
        {
            return Select("id in (" + ids + ")");
        }

        public bool Delorderlist(string ids)
        {
            return SqlHelper.ExecuteNonQuery(CommandType.Text, "delete from ZL_Orderinfo where id in (" + ids + ")") > 0;
        }

        /// <summary>set如"OrderStatus=1"</summary>
        public bool UpOrderinfo(string set, int id)
        {
            // set is inserted as SQL text between set and where; only id is passed as a parameter.
            return SqlHelper.ExecuteNonQuery(CommandType.Text, "update ZL_Orderinfo set " + set + " where id=@id", new SqlParameter("id", id)) > 0;
        }
    }
}
