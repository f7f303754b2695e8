/*
 * Shows the bids on one auction product through a hand-built pager. The product id in the query
 * string selects the bid table. The page number comes from the posted drop-down, or else from the
 * CurrentPage query value. Ten rows per page are bound to Promotions, with first, previous, next
 * and last links that keep the id. Bind runs on first load and again when the page text changes,
 * and the list calls GetName for each row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using EvreTix.BLL;
using EvreTix.Model;
using EvreTix.Common;

public partial class manage_Shop_GoodsBidView : CustomerPageAction
{
    B_ShopCompete bshop = new B_ShopCompete();
    M_ShopCompete shop = new M_ShopCompete();
    B_User buser = new B_User();
    /// <summary>
    /// GetName overwrites this on every call, so it only ever holds the last bidder looked up.
    /// </summary>
    M_UserInfo userinfo = new M_UserInfo();
    /// <summary>
    /// 促销管理-商品竞拍-竞拍商品出价
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            Bind();
            Master.SetBreadCrumb("<li>商城管理</li><li>促销管理</li><li>竞拍商品列表</li><li>竞拍商品出价</li>");
        }
    }

    /// <summary>
    /// 绑定数据列表分页
    /// </summary>
    private void Bind()
    {
        int pageIndex;
        int _CurrentPage;

        string _Tid = Request.QueryString["id"];
        //判断是否点击了数字跳转按钮
        if (Request.Form[DropDownList1.UniqueID] != null)
        {
            _CurrentPage = Convert.ToInt32(Request.Form[DropDownList1.UniqueID]);
        }
        else
        { _CurrentPage = Convert.ToInt32(Request.QueryString["CurrentPage"]); }
            pageIndex = _CurrentPage;
            // Convert.ToInt32 turns a missing CurrentPage into 0, and the first-page link also
            // sends 0, so both land on page 1 here.
            if (pageIndex <= 0)
            {
                pageIndex = 1;

            }
            DataTable _newtable = bshop.SelectCompeteByPro(_Tid);
            PagedDataSource objpd = new PagedDataSource();//创建数据分页对像
            objpd.DataSource = _newtable.DefaultView;
            //设置属性
            objpd.AllowPaging = true;
            objpd.PageSize = 10;
            //设置当前页
            objpd.CurrentPageIndex = pageIndex - 1;
            Promotions.DataSource = objpd;
            Promotions.DataBind();
            Allnum.Text = _newtable.DefaultView.Count.ToString();
            int TotalPages = objpd.PageCount;
            int prevpage = pageIndex - 1; //上页
            int downpage = pageIndex + 1;//下页
            int endpage = TotalPages;//尾页
            // For example, 25 rows give 3 pages; on page 3 the next link points back to 3 and is
            // disabled.
            if (TotalPages <= pageIndex)
            {
                downpage = TotalPages;
                Downpage.Enabled = false;
            }
            else
            {
                Downpage.Enabled = true;
            }
            // On page 1 the previous link carries 0, which the check above maps back to page 1.
            if (prevpage <= 0) {
                prevpage = 0;
                Nextpage.Enabled = false;
            }
            else
            {
                Nextpage.Enabled = true;

            }
            // Encoding the id keeps characters such as & or spaces from breaking the hand-built
            // hrefs.
            string idParam = HttpUtility.UrlEncode(_Tid);
            Toppage.Text = "<a href=?id=" + idParam + "&Currentpage=" + 0 + ">首页</a>";
            Nextpage.Text = "<a href=?id=" + idParam + "&Currentpage=" + prevpage + ">上一页</a>";
            Downpage.Text = "<a href=?id=" + idParam + "&Currentpage=" + downpage + ">下一页</a>";
            Endpage.Text = "<a href=?id=" + idParam + "&Currentpage=" + endpage + ">尾页</a>";
            Nowpage.Text = pageIndex.ToString();
            PageSize.Text = TotalPages.ToString();
            // The page numbers are added only on first load, so a later Bind from a postback does
            // not append a second set.
            if (!Page.IsPostBack)
            {
                for (int i = 1; i <= TotalPages; i++)
                {
                    DropDownList1.Items.Add(i.ToString());
                }
            }
        }
   
    /// <summary>
    /// 显示出价会员
    /// </summary>
    protected string GetName(object s)
    {
        // The bid row supplies the user id; a value that does not parse becomes whatever
        // DataConverter.CLng returns for it.
        int Userid = DataConverter.CLng(s);
        userinfo = buser.GetUserByUserID(Userid);
        return userinfo.UserName;
    }
    protected void txtPage_TextChanged(object sender, EventArgs e) {
        Bind();
    }
}
