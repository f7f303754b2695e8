/*
 * Lists shop orders for administrators and runs batch actions on the orders they check. Page_Load
 * checks the login and the OrderList permission, then DataBind chooses the rows. With no province,
 * city or month in the query string, it uses the keyword search, the quick type or the full list,
 * and narrows them by region when the admin has work-role rows. Otherwise it filters by month, by
 * province, or by province and city, and a keyword or quick type replaces that result. DataBind
 * also totals the real price of the listed orders and of all orders into hidden fields. The grid
 * template calls the public helpers for each row, and the three buttons delete, confirm or mark
 * paid the checked orders, then redirect back with the region.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls; 
using System.Web.UI.HtmlControls;
using EvreTix.Common;
using EvreTix.BLL;
using EvreTix.SQLDAL;
using EvreTix.Components;
using EvreTix.Model;
namespace Evretix.Website.manage.Shop
{
    public partial class OrderList : CustomerPageAction
    {
        /// <summary>
        /// bll and oll are separate instances of the same class; both are used for order reads and
        /// updates.
        /// </summary>
        B_OrderList bll = new B_OrderList();
        B_Model bmode = new B_Model();
        B_Product Pll = new B_Product();
        B_CartPro Cll = new B_CartPro();
        B_Delivier dll = new B_Delivier();
        B_MoneyManage mm = new B_MoneyManage();
        B_OrderList oll = new B_OrderList();

        M_OrderList moll = new M_OrderList();
        /// <summary>
        /// Replaced by the logged-in admin in Page_Load, and later passed to RegionDataTable for
        /// region narrowing.
        /// </summary>
        M_AdminInfo madmin = new M_AdminInfo();
        B_WorkRole b = new B_WorkRole();
        B_Admin badmin = new B_Admin();
       
        protected void Page_Load(object sender, EventArgs e)
        {
            // The grid's page-size box calls txtPageFunc, which rebinds with the new size.
            Egv.txtFunc = txtPageFunc;
            badmin.CheckMultiLogin();
            madmin = badmin.GetAdminLogin();

            if (!badmin.ChkPermissions("OrderList"))
            {
                function.WriteErrMsg("没有权限进行此项操作");
            }
            if (!Page.IsPostBack)
            {
                // The grid is bound only on first load; paging, search and button events call
                // DataBind themselves.
                DataBind();
            }
            Master.SetBreadCrumb("<li><a href='" + customPath2 + "I/Main.aspx'>工作台</a></li><li><a href='ProductManage.aspx'>商城管理</a></li><li><a href='OrderList.aspx'>订单管理</a></li><li class='active'><a href='OrderList.aspx'>订单列表</a></li>" + Call.GetHelp(41));
        }
        protected void DataBind(string key = "")
        {
            DataTable OrderList = new DataTable();
            string Province = Request.QueryString["province"];   
            string City = Request.QueryString["city"];
            string Month = Request.QueryString["Monthcode"];
            // quicksouch must hold a numeric value, because Convert.ToInt32 throws otherwise; 0 or
            // less means no quick filter.
            int type = Convert.ToInt32(quicksouch.SelectedValue);
            int Souchtype = DataConverter.CLng(souchtable.SelectedValue);
            // One parameter set serves all three SQL queries. Month is wrapped in % so it matches
            // any part of AddTime's style-120 text.
            SqlParameter[] p =
            {
                new SqlParameter("Province",Province),
                new SqlParameter("City",City),
                new SqlParameter("Month","%" + Month + "%")
            };  
            // Only this branch, with no region or month in the query string, applies the admin's
            // region restriction below.
            if (string.IsNullOrEmpty(Province) && string.IsNullOrEmpty(City) && string.IsNullOrEmpty(Month))
            {
                if (!string.IsNullOrEmpty(souchkey.Text))
                {
                    OrderList = bll.Getsouchinfo(Souchtype, souchkey.Text.Trim(),"0,4");
                }
                else if (type > 0)
                {
                    OrderList = bll.GetOrderListtype(type, "0,4");
                }
                else
                {
                    OrderList = bll.GetOrderListByOrderType("0,4");
                }
                // RegionDataTable runs only when the admin has work-role rows; admins without any
                // see the unfiltered list.
                if (b.SelByAdminID(badmin.GetAdminLogin().AdminId).Rows.Count > 0)
                {
                    OrderList = b.RegionDataTable(OrderList, madmin);
                }
            }
            else if (!string.IsNullOrEmpty(Month))
            {
                OrderList = SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM ZL_Orderinfo Where Convert(varchar(20),AddTime,120) like @Month", p);
                if (!string.IsNullOrEmpty(souchkey.Text))
                {
                    OrderList = bll.Getsouchinfo(Souchtype, souchkey.Text.Trim(),"0,4");
                }
                else if (type > 0)
                {
                    OrderList = bll.GetOrderListtype(type, "0,4");
                }
            }
            else if (string.IsNullOrEmpty(City))
            {
                OrderList = SqlHelper.ExecuteTable(CommandType.Text, @"select * from ZL_Orderinfo where Shengfen =@Province", p);
                if (!string.IsNullOrEmpty(souchkey.Text))
                {
                    OrderList = bll.Getsouchinfo(Souchtype, souchkey.Text.Trim(), "0,4");
                }
                else if (type > 0)
                {
                    OrderList = bll.GetOrderListtype(type, "0,4");
                }
            }
            else
            {
                OrderList = SqlHelper.ExecuteTable(CommandType.Text, "select * from ZL_Orderinfo where Shengfen =@Province AND chengshi=@City", p);
                if (!string.IsNullOrEmpty(souchkey.Text))
                {
                    OrderList = bll.Getsouchinfo(Souchtype, souchkey.Text.Trim(), "0,4");
                }
                else if (type > 0)
                {
                    OrderList = bll.GetOrderListtype(type, "0,4");
                }
            }
            string str = "";
            double value = 0;
            // Each row costs two order lookups in getshijiage, so building this total grows with
            // the number of listed rows.
            if (OrderList.Rows.Count != 0)
            {
                for (int i = 0; i < OrderList.Rows.Count; i++)
                {
                    value = value + Convert.ToDouble(getshijiage(OrderList.Rows[i]["id"].ToString()));
                }
            }
            str = value.ToString();
            // Whole totals get ".00", so 150 becomes "150.00"; a value such as 150.5 already has a
            // point and stays "150.5".
            if (str.IndexOf(".") == -1)
            {
                str = value + ".00";
            }
            if (OrderList.Rows.Count == -1)
            {
                ThisAll_H.Value = "0";
            }
            else
            {
                ThisAll_H.Value = str;
            }
            // This grand total ignores every filter and adds up the real price of every order from
            // GetOrderListAll.
            DataTable All = bll.GetOrderListAll();
            double all1 = 0;
            for (int z = 0; z < All.Rows.Count; z++)
            {
                all1 = all1 + Convert.ToDouble(getshijiage(All.Rows[z]["id"].ToString()));
            }
            str = all1.ToString();
            if (str.IndexOf(".") == -1)
            {
                str = str + ".00";
            }
            All_H.Value = str;
            Egv.DataSource = OrderList;
            Egv.DataBind();
        }
        protected void txtPageFunc(string size)
        {
            int val;
            // Text that is not a number, or a size below 1, keeps the current page size.
            if (!int.TryParse(size, out val))
            {
                val = Egv.PageSize;
            }
            else
            {
                if (val < 1)
                {
                    val = Egv.PageSize;
                }
            }
            Egv.PageSize = val;
            // The page is reset to the first one because the old index may lie past the last page
            // under the new size.
            Egv.PageIndex = 0;
            DataBind();
        }
        protected void Egv_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            Egv.PageIndex = e.NewPageIndex;
            DataBind();
        }
        protected void Egv_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row != null)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // The double-click handler receives the row's data key, so the grid must
                    // declare DataKeyNames for this to work.
                    e.Row.Attributes["ondblclick"] = "getinfo('" + Egv.DataKeys[e.Row.RowIndex].Value.ToString() + "');";
                    e.Row.Attributes["style"] = "cursor:pointer";
                }
            }
        }
        /// <summary>
        /// Returns "游客" (guest) when no user matches the id or the user id is 0.
        /// </summary>
        public string GetUsers(string userId)
        {
            B_User bll_user = new B_User();
            EvreTix.Model.M_UserInfo userinfo = bll_user.GetUserByUserID(DataConverter.CLng(userId));
            if (userinfo != null && userinfo.UserID > 0)
            {
                return userinfo.UserName;
            }
            return "游客";
        }
        //订单列表中用户名
        public string GetUser(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return "游客";
            }
            return name;
        }
        /// <summary>
        /// Rounds to two places and pads whole numbers, so 12 gives "12.00". For type "4" the
        /// result is converted to a whole number instead.
        /// </summary>
        public string formatcs(string type, string money)
        {

            string retstr;
            double tempmoney = DataConverter.CDouble(money);
            retstr = Math.Round(tempmoney, 2).ToString();

            if (retstr.IndexOf(".") == -1)
            {
                retstr = retstr + ".00";
            }
            if (type == "4")
            {
                retstr = DataConverter.CLng(DataConverter.CDouble(retstr)).ToString();
            }
            return retstr;
        }
        public string getMoney_sign(string money_code)
        {
            // The currency sign comes from the first matching row; no table or no rows gives an
            // empty string.
            DataTable ds = mm.GetMoney(money_code).Tables[0];
            if (ds != null)
            {
                if (ds.Rows.Count > 0)
                {
                    return ds.Rows[0]["money_sign"].ToString();

                }
                else
                {
                    return "";

                }
            }
            else
            {
                return "";

            }
        }
        /// <summary>
        /// selects picks the column: 0 is processing, 1 is payment and 2 is delivery. Within a
        /// column, any value other than 1 shows the red pending text, and an unknown column gives
        /// an empty string.
        /// </summary>
        public string formatzt(string zt, string selects)
        {

            string retstr = "";
            //no:处理状态;Ck:付款状态;Psstatus:配送
            int strzt = DataConverter.CLng(zt);
            int strselect = DataConverter.CLng(selects);
            switch (strselect)
            {
                case 0:
                    switch (strzt)
                    {
                        case 0:
                            retstr = "<font color=red>等待确认</font>";
                            break;
                        case 1:
                            retstr = "<font color=blue>已经确认</font>";
                            break;
                        default:
                            retstr = "<font color=red>等待确认</font>";
                            break;
                    }
                    break;
                case 1:
                    switch (strzt)
                    {
                        case 0:
                            retstr = "<font color=red>等待汇款</font>";
                            break;
                        case 1:
                            retstr = "<font color=blue>已经汇款</font>";
                            break;
                        default:
                            retstr = "<font color=red>等待汇款</font>";
                            break;
                    }
                    break;
                case 2:
                    switch (strzt)
                    {
                        case 0:
                            retstr = "<font color=red>配送中</font>";
                            break;
                        case 1:
                            retstr = "<font color=blue>已发货</font>";
                            break;
                        default:
                            retstr = "<font color=red>配送中</font>";
                            break;
                    }
                    break;
                default:
                    retstr = "";
                    break;
            }
            return retstr;
        }
        public string getorderno(string id)
        {
            string retstr = "";
            int tempid = DataConverter.CLng(id);
            M_OrderList orlist = bll.GetOrderListByid(tempid);
            int aside = orlist.Aside;
            // Orders with Aside equal to 1 still link to their details, but the order number is
            // shown in grey.
            if (aside == 1)
            {
                retstr = "<a href=\"Orderlistinfo.aspx?id=" + orlist.id + "\"><font color=#cccccc>" + orlist.OrderNo + "</font></a>";
            }
            else
            {
                retstr = "<a href=\"Orderlistinfo.aspx?id=" + orlist.id + "\">" + orlist.OrderNo + "</a>";
            }
            return retstr;
        }
        /// <summary>
        /// Loads the order by id, then sums ordersamount over the rows that share its OrderNo among
        /// the "0,4" orders, so split orders show one combined price.
        /// </summary>
        public string getshijiage(string id)
        {
            int tempid = DataConverter.CLng(id);
            M_OrderList orlist = bll.GetOrderListByid(tempid);
            DataTable ol = bll.GetOrderbyOrderNo(orlist.OrderNo, "0,4");
            Object value = ol.Compute("sum(ordersamount)", "orderno='" + orlist.OrderNo + "'");
            // Order type 4 is shown as a whole number; every other type is shown with two
            // decimals.
            if (orlist.Ordertype != 4)
            {
                value = DataConverter.CDouble(value).ToString("0.00");
            }
            else
            {
                value = DataConverter.CLng(DataConverter.CDouble(value)).ToString();
            }
            return value.ToString();
        }
        /// <summary>
        /// 0 shows a red cross and 1 a blue tick; any other value shows nothing.
        /// </summary>
        public string fapiao(string cc)
        {
            int tempid;
            string retstr = "";
            tempid = DataConverter.CLng(cc);
            if (tempid == 0)
            {
                retstr = "<font color=red>×</font>";
            }
            else if (tempid == 1)
            {
                retstr = "<font color=blue>√</font>";
            }
            return retstr;
        }
        public string Getclickbutton(string id)
        {
            int tempid = DataConverter.CLng(id);
            M_OrderList model = bll.GetOrderListByid(tempid, "0,4");
            string retstr = "";
            // Paid or settled orders get a disabled box with no value, so the browser never posts
            // them in Item and the batch buttons cannot act on them.
            if (model.Paymentstatus == 1 || model.Settle == 1)
            {
                retstr = "<input name=\"Item\"  disabled=\"disabled\" type=\"checkbox\"/>";
            }
            else
            {
                retstr = "<input name=\"Item\" type=\"checkbox\" value=\"" + id + "\"/>";
            }
            return retstr;
        }
        protected void souchok_Click(object sender, EventArgs e)
        {
            DataBind();
        }
        protected void quicksouch_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataBind();
        }

        /// <summary>
        /// Keeps only the parts that parse as integers, so "3, x,7" becomes "3,7". Null or empty
        /// input is returned unchanged, and input with no valid parts becomes "", which the
        /// handlers treat as nothing selected.
        /// </summary>
        private static string ToIdList(string raw)
        {
            if (string.IsNullOrEmpty(raw))
            {
                return raw;
            }
            List<string> ids = new List<string>();
            foreach (string part in raw.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    ids.Add(id.ToString());
                }
            }
            return string.Join(",", ids);
        }

        protected void Button1_Click1(object sender, EventArgs e)//批量删除
        {
            // Request.QueryString lookups ignore case, so "Province" here reads the same value as
            // "province" in DataBind.
            string ContentIDStr = ToIdList(Request.Form["Item"]);
            string Province = Request.QueryString["Province"];
            string City = Request.QueryString["city"];          
            if (!string.IsNullOrEmpty(ContentIDStr))
            {
                // Stock has to be restored before Delorderlist runs, because the cart lines are
                // found through the order id.
                DataTable ds = bll.GetOrderbyOrderlist(ContentIDStr);
                int dsrows = ds.Rows.Count;
                for (int i = 0; i < dsrows; i++)
                {
                    int orid = DataConverter.CLng(ds.Rows[i]["id"]);
                    DataTable crorderid = Cll.GetCartProOrderID(orid);
                    for (int j = 0; j < crorderid.Rows.Count; j++)
                    {
                        int Pronum = DataConverter.CLng(crorderid.Rows[j]["Pronum"]);
                        int Proid = DataConverter.CLng(crorderid.Rows[j]["ProID"]);
                        M_Product procount = Pll.GetproductByid(Proid);
                        // For products with JisuanFs equal to 1, each deleted cart line adds its
                        // Pronum back, so 5 in stock plus 2 ordered gives 7.
                        if (procount.JisuanFs == 1)//如果是执行减法
                        {
                            int uppronum = procount.Stock + Pronum;
                            Pll.ProUpStock(Proid, uppronum);
                        }
                    }
                }
                bll.Delorderlist(ContentIDStr);
                Response.Write("<script language=javascript>alert('删除成功!')</script>");
                // The redirect carries only the province and city, so a month filter or search key
                // in use is not kept.
                Response.Redirect("OrderList.aspx?Province=" + Province + "&city=" + City);
            }
            else
            {
                Response.Write("<script language=javascript>alert('删除失败!')</script>");
                Response.Redirect("OrderList.aspx?Province=" + Province + "&city=" + City);

            }
        }
        protected void Button2_Click1(object sender, EventArgs e)//批量确认
        {
            string ContentIDStr = ToIdList(Request.Form["Item"]);
            string Province = Request.QueryString["Province"];
            string City = Request.QueryString["city"];
            if (!string.IsNullOrEmpty(ContentIDStr))
            {
                DataTable ds = bll.GetOrderbyOrderlist(ContentIDStr);
                int dsrows = ds.Rows.Count;
                for (int i = 0; i < dsrows; i++)
                {
                    int orid = DataConverter.CLng(ds.Rows[i]["id"]);
                    string upOD = "OrderStatus=1";
                    // The order is read again after the update so PromotionConfirm sees its
                    // current Settle value.
                    bll.UpOrderinfo(upOD, orid);
                    PromotionConfirm(bll.GetOrderListByid(orid));
                }
                Response.Write("<script language=javascript>alert('确认成功!')</script>");
                Response.Redirect("OrderList.aspx?Province=" + Province + "&city=" + City);
            }
            else
            {
                Response.Write("<script language=javascript>alert('确认失败!')</script>");
                Response.Redirect("OrderList.aspx?Province=" + Province + "&city=" + City);

            }
        }
        protected void Button3_Click1(object sender, EventArgs e)//批量汇款
        {
            string ContentIDStr = ToIdList(Request.Form["Item"]);
            string Province = Request.QueryString["Province"];
            string City = Request.QueryString["city"];
            if (!string.IsNullOrEmpty(ContentIDStr))
            {
                DataTable ds = bll.GetOrderbyOrderlist(ContentIDStr);
                int dsrows = ds.Rows.Count;
                for (int i = 0; i < dsrows; i++)
                {
                    int orderlistid = DataConverter.CLng(ds.Rows[i]["id"]);
                    M_OrderList ordelist = oll.GetOrderListByid(orderlistid);
                    int Delivery = ordelist.Delivery;
                    M_Delivier getdeli = dll.GetDelivierByid(Delivery);
                    double delivermoney = getdeli.delitype;
                    double sl = getdeli.shuilv;
                    // The shipping fee is delitype plus shuilv percent of it, so 10 at 6 becomes
                    // 10.6 after rounding to two places.
                    delivermoney = delivermoney + (delivermoney * (sl / 100));
                    delivermoney = Math.Round(delivermoney, 2);
                    string tempdelivereys = delivermoney.ToString();
                    string Receivablesamount = "";
                    string Receivables = "";
                    if (tempdelivereys.IndexOf(".") == -1)
                    {
                        tempdelivereys = tempdelivereys + ".00";
                    }
                    // For type 4 the receivable is a whole number. For other types it is the order
                    // amount plus the fee with "元" appended, which the next step strips off again,
                    // so 100 plus 10.6 gives "110.6".
                    if (ordelist.Ordertype == 4)
                    {
                        Receivablesamount = DataConverter.CLng(ordelist.Ordersamount + DataConverter.CDouble(tempdelivereys)).ToString();
                    }
                    else
                    {
                        Receivablesamount = (ordelist.Ordersamount + DataConverter.CDouble(tempdelivereys)).ToString() + "元";
                    }
                    if (Receivablesamount.Trim().IndexOf("元") > -1)
                    {
                        Receivables = Receivablesamount.Trim().Substring(0, Receivablesamount.Trim().Length - 1);
                    }
                    else
                    {
                        Receivables = Receivablesamount.Trim();
                    }
                    // The receivable is written as a raw number into the update text, together
                    // with the payment flag.
                    string upOD = "Paymentstatus=1,Receivablesamount=" + Receivables;               
                    bll.UpOrderinfo(upOD, orderlistid);
                    PromotionConfirm(bll.GetOrderListByid(orderlistid));
                }                
                Response.Write("<script language=javascript>alert('汇款成功!')</script>");
                Response.Redirect("OrderList.aspx?Province=" + Province + "&city=" + City);

            }
            else
            {
                Response.Write("<script language=javascript>alert('汇款失败!')</script>");
                Response.Redirect("OrderList.aspx?Province=" + Province + "&city=" + City);

            }
        }
        /// <summary>
        /// 在线支付订单成功后，开通与之相关的推广关系
        /// </summary>
        /// <param name="orlist">订单引用</param>
        public void PromotionConfirm(M_OrderList orlist)
        {
            B_ArticlePromotion bll_artpro = new B_ArticlePromotion();
            DataTable dt = Cll.GetCartProOrderID(orlist.id);
            // Promotions are enabled only for settled orders that have cart lines; otherwise
            // nothing happens.
            if (dt != null && dt.Rows.Count > 0 && orlist.Settle == 1)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each cart-line id is written straight into the response before its promotion
                    // is looked up.
                    Response.Write(dt.Rows[i]["id"].ToString());
                    SqlParameter[] sp = { new SqlParameter("cartproid", DataConverter.CLng(dt.Rows[i]["id"])) };
                    M_ArticlePromotion model = bll_artpro.GetSelectBySqlParams("select * from ZL_ArticlePromotion where cartproid=@cartproid", sp);
                    // A promotion row with Id above 0 is switched on; cart lines with no matching
                    // promotion are skipped.
                    if (model.Id > 0)
                    {
                        model.IsEnable = true;
                        bll_artpro.GetUpdate(model);
                    }
                }
            }
        }
    }
}
