/*
 * Lists group-buy products for the admin shop and runs bulk status changes on them. Page_Load
 * checks access and calls BindDataSource on every request, postbacks included, so NodeID and the
 * list are already set up when a button handler runs. BindDataSource loads the products and adds
 * two computed columns: GroupCount from GetGroupCount and NowPrice from GetNowPrice. It then
 * filters on the "start" query value, sorts by the two dropdowns, pages through pagedSource and
 * builds the navigation links and breadcrumb. The public format helpers return HTML fragments for
 * the bound rows. The bulk buttons post the checked IDs in form field "Item" to bll.setproduct
 * with an operation code.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using EvreTix.Common;
using EvreTix.BLL;
using EvreTix.Model;
using EvreTix.SQLDAL;
using EvreTix.Components;
public partial class manage_Shop_ProGroupManage : CompressViewState
{
    B_User buser = new B_User();
    B_Product bll = new B_Product();
    B_Node bNode = new B_Node();
    B_Model bmode = new B_Model();
    protected B_Compete bcompete = new B_Compete();
    protected B_BindPro bd = new B_BindPro();
    protected B_ModelField bfield = new B_ModelField();
    /// <summary>
    /// Wraps the filtered and sorted DataView so the product list shows one page at a time; its
    /// PageSize comes from the txtPage query or form value when one is given.
    /// </summary>
    protected PagedDataSource pagedSource = new PagedDataSource();
    protected B_Sensitivity sll = new B_Sensitivity();
    protected B_UserProduct_T buserprT = new B_UserProduct_T();
    protected B_BindFlolar bindflolar = new B_BindFlolar();
    protected B_UserProduct buserpro = new B_UserProduct();
    /// <summary>
    /// Provides both the product list for the page and, in GetNowPrice, the price tiers of each
    /// product.
    /// </summary>
    protected B_ZL_GroupBuy gbuy = new B_ZL_GroupBuy();
    /// <summary>
    /// Parsed from the NodeID query value on every request. The button handlers reuse it in their
    /// reload URLs, which works because Page_Load fills it before any click handler runs.
    /// </summary>
    public int NodeID = 0;
    /// <summary>
    /// Holds the "type" query value, or an empty string when it is absent. It is kept in ViewState
    /// next to NodeID.
    /// </summary>
    protected string flag = "";
    /// <summary>
    /// Same value as NodeID. It is the node parameter written into the paging links.
    /// </summary>
    protected int tempnodeid = 0;
    protected void Page_Load(object sender, System.EventArgs e)
    {
        function.AccessRule();
        // Runs on postbacks too, so every button click and every page-size change rebinds the list
        // before its handler runs.
        BindDataSource();
    }
    /// <summary>
    /// 绑定节点数据
    /// </summary>
    private void BindDataSource()
    {
        B_Admin badmin = new B_Admin();
        badmin.CheckMultiLogin();
        if (!badmin.ChkPermissions("ProductManage")) { function.WriteErrMsg("没有权限进行此项操作"); }
        // DataConverter.CLng turns the raw query value into a number. With no NodeID, both fields
        // stay at or below zero, and the node lookup and the add links are skipped.
        tempnodeid = DataConverter.CLng(Request.QueryString["NodeID"]);
        NodeID = DataConverter.CLng(Request.QueryString["NodeID"]);
        flag = string.IsNullOrEmpty(Request.QueryString["type"]) ? "" : Request.QueryString["type"];//flag为空表示全部产品
        ViewState["NodeID"] = NodeID.ToString();
        ViewState["flag"] = flag;
        // Starts as an empty array so the add-link loop below does nothing when no node is
        // selected.
        string[] arrModelId = { };//模型ID,索引下标
        string CategoryTitle = "";
        if (NodeID > 0)
        {
            M_Node nodeinfo = bNode.GetNodeXML(NodeID);
            Label1_Hid.Value = nodeinfo.NodeName;
            //添加框架信息
            string ModelList = nodeinfo.ContentModel;
            // The node's ContentModel is a comma-separated list of model IDs. Each ID later
            // becomes one add link in lblAddContent.
            arrModelId = ModelList.Split(',');
            CategoryTitle = "";
        }
        // The two added columns are computed per row. Each row calls GetGroupCount directly, and
        // GetNowPrice calls it again next to its own tier lookup, so every product costs three
        // lookups.
        DataTable table = gbuy.SelectProductForGroup();
        table.Columns.Add("GroupCount", typeof(int));
        table.Columns.Add("NowPrice", typeof(string));
        for (int i = 0; i < table.Rows.Count; i++)
        {
            table.Rows[i]["GroupCount"] = DataConverter.CLng(GetGroupCount(table.Rows[i]["ID"].ToString()));
            // GetNowPrice returns "--" when no price tier is reached yet. The start filters below
            // depend on that marker.
            table.Rows[i]["NowPrice"] = GetNowPrice(table.Rows[i]["ID"].ToString());
        }
        if (Request.QueryString["start"] != null)
        {
            string start = Request.QueryString["start"];
            // "istrue" keeps products whose group price is in effect, and "isfalse" keeps those
            // still at "--". Any other value, or no value, leaves every row visible.
            if (start == "istrue")
            {
                table.DefaultView.RowFilter = "NowPrice<>'--'";
            }
            if (start == "isfalse")
            {
                table.DefaultView.RowFilter = "NowPrice='--'";
            }
        }
        // These values are read before the dropdowns are filled further down. On the first
        // non-postback request both lists are still empty, so the list starts unsorted.
        string f = txtbyfilde.SelectedValue;
        string o = txtbyOrder.SelectedValue;
        // When there are no rows, the paging controls and the list are left untouched. A row
        // filter that hides every row still reaches this branch, because the check counts the
        // unfiltered rows.
        if (table != null && table.Rows.Count > 0)//加载产品列表
        {
            if (f != "")
            {
                // Builds a DataView sort expression such as "Stock desc". If no order is chosen,
                // only the field name and a trailing space are passed.
                table.DefaultView.Sort = f + " " + o;
                pagedSource.DataSource = table.DefaultView;
            }
            else
            {
                pagedSource.DataSource = table.DefaultView;
            }
            int pageIndex;
            // A page picked in DropDownList1 (posted form value) wins over the CurrentPage query
            // value from a link. A missing query value converts to 0.
            if (Request.Form[DropDownList1.UniqueID] != null)
            {
                pageIndex = Convert.ToInt32(Request.Form[DropDownList1.UniqueID]);
            }
            else
            {
                pageIndex = Convert.ToInt32(Request.QueryString["CurrentPage"]);
            }
            // txtPage_TextChanged sets this key so a new page size starts at page 1. The key is
            // removed at once so later requests use the normal sources again.
            if (ViewState["Page"] != null)//每页个数改变后回到第一页
            {
                pageIndex = DataConverter.CLng(ViewState["Page"]);
                ViewState.Remove("Page");
            }
            int Page = pageIndex;
            // Page numbers are 1-based here. The "首页" link sends 0, and 0 or a negative value maps
            // to page 1.
            if (Page <= 0) Page = 1;
            if (Request.QueryString["txtPage"] != null && Request.QueryString["txtPage"] != "")
            {
                pagedSource.PageSize = Convert.ToInt32(Request.QueryString["txtPage"]);
            }
            // The posted text box value overrides the query value. When neither is set,
            // PagedDataSource keeps its default size of 10.
            if (Request.Form[txtPage.UniqueID] != null && Request.Form[txtPage.UniqueID] != "")
            {
                pagedSource.PageSize = Convert.ToInt32(Request.Form[txtPage.UniqueID]);
            }
            pagedSource.AllowPaging = true;
            // PagedDataSource uses a zero-based index. For example, Page 3 becomes index 2.
            pagedSource.CurrentPageIndex = Page - 1;
            Productlist.DataSource = pagedSource;//DataTable
            Productlist.DataBind();
            Allnum.Text = table.DefaultView.Count.ToString();
            int PageCount = pagedSource.PageCount;
            // Both neighbours are computed from Page and then clamped. Example with 3 pages on
            // page 3: downpage stays 3 and its control is disabled; prevpage is 2.
            int prevpage = Page - 1;
            int downpage = Page + 1;
            int endpageindex = PageCount;
            #region 
            // On the last page, or past it, the next link points at the last page and is disabled.
            if (PageCount <= Page)
            {
                downpage = PageCount;
                Downpage.Enabled = false;
            }
            else
            {
                Downpage.Enabled = true;
            }
            // On page 1 the previous-page control (named Nextpage, labelled 上一页) is disabled and
            // points at 0, which maps back to page 1.
            if (prevpage <= 0)
            {
                prevpage = 0;
                Nextpage.Enabled = false;
            }
            else
            {
                Nextpage.Enabled = true;
            }

            // Each link carries the page size, node, start filter and target page, so the filter
            // and page size survive navigation. The sort choice does not go into the link.
            string startParam = HttpUtility.UrlEncode(Request.QueryString["start"]);
            txtPage.Text = pagedSource.PageSize.ToString();
            Toppage.Text = "<a href=?txtPage=" + txtPage.Text + "&NodeID=" + tempnodeid + "&start=" + startParam + "&Currentpage=" + 0 + ">首页</a>";
            Nextpage.Text = "<a href=?txtPage=" + txtPage.Text + "&NodeID=" + tempnodeid + "&start=" + startParam + "&Currentpage=" + prevpage + ">上一页</a>";
            Downpage.Text = "<a href=?txtPage=" + txtPage.Text + "&NodeID=" + tempnodeid + "&start=" + startParam + "&Currentpage=" + downpage + ">下一页</a>";
            Endpage.Text = "<a href=?txtPage=" + txtPage.Text + "&NodeID=" + tempnodeid + "&start=" + startParam + "&Currentpage=" + endpageindex + ">尾页</a>";
            Nowpage.Text = Page.ToString();
            PageSize.Text = PageCount.ToString();

            // The jump list is rebuilt with one entry per page. The loop below reselects the entry
            // that matches the page now shown.
            DropDownList1.Items.Clear();
            for (int i = 1; i <= PageCount; i++)
            {
                DropDownList1.Items.Add(i.ToString());
            }
            for (int i = 0; i < DropDownList1.Items.Count; i++)
            {
                if (Nowpage.Text == DropDownList1.Items[i].Value)
                {
                    DropDownList1.SelectedValue = Nowpage.Text;
                }
            }
            #endregion
        }
        #region 
        // The sort dropdowns are filled only on the first request. ViewState keeps their items and
        // selection across postbacks, and AutoPostBack makes each change rebind the list.
        if (!this.Page.IsPostBack)
        {
            txtbyfilde.Items.Clear();
            txtbyOrder.Items.Clear();
            txtbyfilde.Items.Add(new ListItem("选择字段", ""));
            txtbyfilde.Items.Add(new ListItem("内容ID", "ID"));
            txtbyfilde.Items.Add(new ListItem("添加时间", "AddTime"));
            txtbyfilde.Items.Add(new ListItem("更新时间", "UpdateTime"));
            txtbyfilde.Items.Add(new ListItem("点击数", "AllClickNum"));
            txtbyfilde.Items.Add(new ListItem("推荐级别", "Dengji"));
            txtbyfilde.Items.Add(new ListItem("库存", "Stock"));
            txtbyfilde.AutoPostBack = true;

            txtbyOrder.Items.Add(new ListItem("排列顺序", ""));
            txtbyOrder.Items.Add(new ListItem("升序", "asc"));
            txtbyOrder.Items.Add(new ListItem("降序", "desc"));
            txtbyOrder.AutoPostBack = true;
        }
        #endregion
        if (arrModelId != null)
        {
            // The groupby query value is URL-encoded once and reused in every add link.
            string groupbyclass = HttpUtility.UrlEncode(Request.QueryString["groupby"]);
            for (int i = 0; i < arrModelId.Length; i++)
            {
                // A model gets an add link only when its ItemName is not null and not a single
                // space. The same model is fetched up to four times for one link.
                if (bmode.GetModelById(DataConverter.CLng(arrModelId[i])).ItemName != null && bmode.GetModelById(DataConverter.CLng(arrModelId[i])).ItemName != " ")
                {
                    CategoryTitle += "&nbsp;|&nbsp;<a onclick=open_title('AddProduct.aspx?ModelID=" + arrModelId[i] + "&NodeID=" + NodeID + "&groupby=" + groupbyclass + "','添加" + bmode.GetModelById(DataConverter.CLng(arrModelId[i])).ItemName + "') href=\"###\">添加" + bmode.GetModelById(DataConverter.CLng(arrModelId[i])).ItemName + "</a>";
                }
            }
        }
        lblAddContent.Text = CategoryTitle;

        // The node value is URL-encoded before it goes into the breadcrumb. The three bracketed
        // links switch between all group-buy products, active ones (start=istrue) and inactive
        // ones (start=isfalse).
        string nodeParam = HttpUtility.UrlEncode(Request.QueryString["NodeID"]);
        string linkstr = "<a href='ProGroupManage.aspx?NodeID=" + nodeParam + "&groupby=1'>[所有团购商品]</a>";
        linkstr = linkstr + "<a href='ProGroupManage.aspx?NodeID=" + nodeParam + "&groupby=1&start=istrue'>[已生效团购]</a>";
        linkstr = linkstr + "<a href='ProGroupManage.aspx?NodeID=" + nodeParam + "&groupby=1&start=isfalse'>[未生效团购]</a>";
        Call.SetBreadCrumb(Master, "<li><a href='" + CustomerPageAction.customPath2 + "I/Main.aspx'>工作台</a></li><li><a href='ProductManage.aspx'>商城管理</a></li><li><a href='ProductManage.aspx?NodeID=" + nodeParam + "'>" + Label1_Hid.Value + "</a></li><li class='active'>团购管理" + linkstr + "</li>");
    }
    /// <summary>
    /// 类型1、0(是、否)转换成中文(是、否)
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public string formattype(string type)
    {
        string s = "";
        // Any value other than 1 or 0, including text that CLng turns into something else, gives
        // an empty string.
        int ct = DataConverter.CLng(type);
        if (ct == 1)
        {
            s = "<font color=blue>√</font>";
        }
        else if (ct == 0)
        {
            s = "<font color=red>×</font>";
        }
        return s;
    }

    /// <summary>
    /// 库存是展示低库存
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public string Stockshow(string id)
    {
        string s = "";
        int iid = DataConverter.CLng(id);
        // Loads the full product for each row shown. A stock at or below StockDown gets the red
        // warning tag; for example, Stock 5 with StockDown 5 shows "5 [警]".
        M_Product pre = bll.GetproductByid(iid);
        if (pre.Stock <= pre.StockDown)
        {
            s = "<font color=red>" + pre.Stock.ToString() + " [警]</font>";
        }
        else
        {
            s = pre.Stock.ToString();
        }
        return s;
    }

    /// <summary>
    /// 批量发布为标准商品
    /// </summary>
    public void AddProduModel()
    {
        // ModelID, NodeID and the source product id all come from the query string, so this runs
        // only when those parameters are present on the request.
        int modelid = DataConverter.CLng(Request.QueryString["ModelID"]);
        int nodeid = DataConverter.CLng(Request.QueryString["NodeID"]);
        // Builds dt2 with one row per model field (name, type, empty value) for buserprT.Add. File
        // and multi-picture fields may add an extra companion row first.
        DataTable dt = bfield.GetModelFieldList(modelid).Tables[0];
        DataTable dt2 = new DataTable();//字段值
        //加入内置字段s
        dt2.Columns.Add(new DataColumn("FieldName", typeof(string)));
        dt2.Columns.Add(new DataColumn("FieldType", typeof(string)));
        dt2.Columns.Add(new DataColumn("FieldValue", typeof(string)));
        foreach (DataRow dr in dt.Rows)
        {
            if (dr["FieldType"].ToString() == "FileType")
            {
                // Content is expected as comma-separated key=value pairs with at least two pairs.
                // The first value is read as a flag, and the second value names the extra size
                // field added as type FileSize.
                string[] fileString = dr["Content"].ToString().Split(','); if (DataConverter.CBool(fileString[0].Split('=')[1]))
                {
                    // 是否添加文件大小字段
                    string filename = fileString[1].Split('=')[1];
                    if (filename != "")
                    {
                        DataRow dr4 = dt2.NewRow();
                        dr4[0] = filename;
                        dr4[1] = "FileSize";
                        dr4[2] = "";
                        dt2.Rows.Add(dr4);
                    }
                }
            }
            if (dr["FieldType"].ToString() == "MultiPicType")
            {
                string[] filestring2 = dr["Content"].ToString().Split(',');
                // Same layout as the file case. When the flag is true, the second pair's value
                // names a thumbnail field added with type ThumbField.
                if (DataConverter.CBool(filestring2[0].Split('=')[1]))
                {
                    // 是否添加缩略图字段
                    string thumbname = filestring2[1].Split('=')[1];
                    if (thumbname != "")
                    {
                        DataRow dr4 = dt2.NewRow();
                        dr4[0] = thumbname;
                        dr4[1] = "ThumbField";
                        dr4[2] = "";
                        dt2.Rows.Add(dr4);
                    }
                }
            }
            DataRow dr2 = dt2.NewRow();
            dr2[0] = dr["FieldName"].ToString();
            string FieldType = dr["FieldType"].ToString();
            dr2[1] = FieldType;
            string temp = "";
            // Text-like fields have their value passed through the sensitivity filter. Since the
            // value is always empty here, every field row is stored empty.
            if (FieldType == "TextType" || FieldType == "MultipleTextType" || FieldType == "MultipleHtmlType")
            {
                temp = sll.ProcessSen(temp);
            }

            dr2[2] = temp;
            dt2.Rows.Add(dr2);
        }
        string AdminName = buser.GetLogin().UserName;
        M_CommonData commonmodel = new M_CommonData();
        M_Product Productinfo = bll.GetproductByid(DataConverter.CLng(Request.QueryString["id"]));
        commonmodel.NodeID = nodeid;
        commonmodel.ModelID = modelid;
        commonmodel.TableName = bmode.GetModelById(modelid).TableName;
        commonmodel.Title = sll.ProcessSen(Productinfo.Proname);
        // The new content record takes status 99. Its title is the product name passed through the
        // sensitivity filter.
        commonmodel.Status = 99;
        commonmodel.Inputer = AdminName;
        // Recommendation level above 3 maps to elite: Dengji 4 gives EliteLevel 1, and Dengji 3
        // gives 0.
        if (Productinfo.Dengji > 3)
        {
            commonmodel.EliteLevel = 1;
        }
        else { commonmodel.EliteLevel = 0; }
        commonmodel.InfoID = "";
        commonmodel.SpecialID = "";
        commonmodel.Template = Productinfo.ModeTemplate;
        commonmodel.FirstNodeID = Productinfo.FirstNodeID;

        M_UserProduct uproduct = new M_UserProduct();
        // UserID -1 marks the copy as a shop product, not a member's. The same -1 appears as the
        // owner key in the bind lookups below.
        uproduct.UserID = -1;//商城产品
        uproduct.Class = Productinfo.Class;
        uproduct.Nodeid = nodeid;
        uproduct.ModelID = modelid;//节点模型
        uproduct.Categoryid = Productinfo.Categoryid;//企业类别
        uproduct.ProCode = Productinfo.ProCode;
        uproduct.BarCode = Productinfo.BarCode;
        uproduct.Proname = Productinfo.Proname;
        uproduct.Kayword = Productinfo.Kayword;
        uproduct.ProUnit = Productinfo.ProUnit;
        uproduct.Weight = Productinfo.Weight;
        uproduct.ServerPeriod = Productinfo.ServerPeriod;
        uproduct.ServerType = Productinfo.ServerType;
        uproduct.ProClass = Productinfo.ProClass;
        uproduct.Properties = Productinfo.Properties;
        uproduct.ItemID = Productinfo.ItemID;
        uproduct.Sales = Productinfo.Sales;
        uproduct.Wholesalesinfo = Productinfo.Wholesalesinfo;
        uproduct.Proinfo = Productinfo.Proinfo;
        uproduct.Procontent = Productinfo.Procontent;
        uproduct.Clearimg = Productinfo.Clearimg;
        uproduct.Thumbnails = Productinfo.Thumbnails;
        uproduct.Producer = Productinfo.Producer;
        uproduct.Brand = Productinfo.Brand;
        uproduct.Wholesales = Productinfo.Wholesales;
        uproduct.Wholesaleone = Productinfo.Wholesaleone;
        // Most fields are copied from the source product. Quota is forced to 100, counters and
        // flags such as Istrue, Sold and AllClickNum start at zero, and all times are set to now.
        uproduct.Quota = 100;
        uproduct.DownQuota = Productinfo.DownQuota;
        uproduct.Stock = Productinfo.Stock;
        uproduct.StockDown = Productinfo.StockDown;
        uproduct.JisuanFs = Productinfo.JisuanFs;

        uproduct.Rate = DataConverter.CDecimal(Productinfo.Rate);
        uproduct.Rateset = Productinfo.Rateset;
        uproduct.Dengji = Productinfo.Dengji;
        uproduct.ShiPrice = DataConverter.CDecimal(Productinfo.ShiPrice);
        uproduct.LinPrice = DataConverter.CDecimal(Productinfo.LinPrice);
        uproduct.ColonelTime = DateTime.Now;
        uproduct.Preset = Productinfo.Preset;
        uproduct.Integral = Productinfo.Integral;
        uproduct.Propeid = Productinfo.Propeid;
        uproduct.Recommend = Productinfo.Recommend;
        uproduct.Priority = 0;
        uproduct.AllClickNum = 0;
        uproduct.UpdateTime = DateTime.Now;
        uproduct.ModeTemplate = Productinfo.ModeTemplate;
        B_Admin badmin = new B_Admin();
        uproduct.AddUser = badmin.GetAdminLogin().AdminName;
        uproduct.DownCar = Productinfo.DownCar;
        uproduct.AddTime = DateTime.Now;
        uproduct.TableName = bmode.GetModelById(modelid).TableName;
        uproduct.Istrue = 0;
        uproduct.Isgood = 0;
        uproduct.MakeHtml = 0;
        uproduct.UserClass = 0;
        uproduct.ComModelID = Productinfo.ComModelID;
        uproduct.IsHot = Productinfo.Ishot;
        uproduct.IsNew = Productinfo.Isnew;
        uproduct.IsBest = Productinfo.Isbest;
        uproduct.Allowed = Productinfo.Allowed;
        uproduct.Isreach = 0;
        uproduct.Ismarked = 0;
        uproduct.Isprefer = 0;
        uproduct.DeliverMoney = "";
        uproduct.Sold = 0;
        // Add returns an identifier used together with node and model to read back the stored
        // copy. BuserproInfo.ID is the key used for the bind rows and for the back-reference.
        int uprotableinfo = buserprT.Add(dt2, uproduct, commonmodel);
        M_UserProduct BuserproInfo = buserpro.select(uproduct.Nodeid, uproduct.ModelID, uprotableinfo);
        // Every bind row of the source product under owner -1 is copied onto the new copy, keeping
        // BindSid and Snum.
        DataTable Bindtable = bindflolar.Select(Productinfo.ID, -1);
        if (Bindtable != null && Bindtable.Rows.Count > 0)
        {
            foreach (DataRow dr4 in Bindtable.Rows)
            {
                bindflolar.GetInsert(new M_BindFlolar(0, BuserproInfo.ID, DataConverter.CLng(dr4["BindSid"]), DateTime.Now, -1, DataConverter.CLng(dr4["Snum"])));
            }
        }
        // Marks the source product as published (1) and stores the copy's ID. DelModel reverses
        // this with 0 and 0.
        bll.GetUpdateInsend(Productinfo.ID, 1, BuserproInfo.ID);
        Response.Write("<script>alert('标准商品设置成功！');</script>");
    }

    /// <summary>
    /// 取消发布标准商品
    /// </summary>
    /// <param name="id"></param>
    /// <param name="usershopID"></param>
    /// <returns></returns>
    public bool DelModel(int id, int usershopID)
    {
        // Returns false without any change when no copy exists for usershopID.
        M_UserProduct muserpro = buserpro.GetproductByid(usershopID);
        if (muserpro != null)
        {
            // The bind rows are deleted whatever DeleteByID returns. Because && short-circuits,
            // the source product is reset only when the first delete succeeded.
            bool firstres = buserpro.DeleteByID(muserpro.ID, muserpro);
            bindflolar.DeleteBySid(muserpro.ID);
            return firstres && bll.GetUpdateInsend(id, 0, 0);
        }
        return false;
    }

    /// <summary>
    /// 判断是否发布
    /// </summary>
    /// <returns></returns>
    public string GetStendCon(string nodeid, string modeid, string id, string isstend, string usershopid)
    {
        // isstend 0 means not published and gives a link to add it. Any other value gives a cancel
        // link that also carries the copy's ID. Both links ask for confirmation on
        // ProductManage.aspx.
        if (DataConverter.CLng(isstend) == 0)
        {
            return "<a href='ProductManage.aspx?menu=addModel&NodeID=" + nodeid + "&ModelID=" + modeid + "&id=" + id + "' onclick='return confirm(\"确定添加？\")'>标准商品</a>";
        }
        else
        {
            return "<a href='ProductManage.aspx?menu=DelModel&NodeID=" + nodeid + "&ModelID=" + modeid + "&id=" + id + "&Usershopid=" + usershopid + "' onclick='return confirm(\"确定取消？\")'>取消标准</a>";
        }
    }
    /// <summary>
    /// Counts the product's group-buy entries whose Deposit is 1; entries with any other Deposit
    /// are not counted. The count is returned as a string and is used both for the GroupCount
    /// column and inside GetNowPrice.
    /// </summary>
    public string GetGroupCount(string id)
    {
        int pid = DataConverter.CLng(id);
        B_GroupBuyList bg = new B_GroupBuyList();
        DataTable dt = bg.SelectGroupByProID(pid);
        dt.DefaultView.RowFilter = "Deposit=1";
        dt = dt.DefaultView.ToTable();
        return dt.Rows.Count.ToString();
    }

    /// <summary>
    /// Returns the price of the highest tier whose number is strictly below the deposit count, or
    /// "--" when none applies.
    /// </summary>
    public string GetNowPrice(string proid)
    {
        double temp = 0;
        int pid = DataConverter.CLng(proid);
        DataTable dt = gbuy.GetGroupBuyByShopID(pid);
        // Tiers are sorted by "number" first so that the last match in the loop is the largest
        // threshold passed.
        dt.DefaultView.Sort = "number";
        dt = dt.DefaultView.ToTable();
        int gcount = DataConverter.CLng(GetGroupCount(proid));
        if (dt != null && dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                int num = DataConverter.CLng(dt.Rows[i]["number"]);
                // Example with tiers 10→80 and 20→70: a count of 15 gives 80, 25 gives 70, and
                // exactly 10 gives "--" because the comparison is strict.
                if (gcount > num)
                {
                    temp = DataConverter.CDouble(dt.Rows[i]["price"]);
                }
            }
        }
        // A matched tier with price 0 is also reported as "--", so it counts as not in effect for
        // the start filter.
        if (temp > 0)
        {
            return temp.ToString();
        }
        return "--";
    }

    /// <summary>
    /// 格式化
    /// </summary>
    public string formatnewstype(string type, string id)
    {
        int pd = DataConverter.CLng(id);
        M_Product preinfo = bll.GetproductByid(pd);
        string s = "";
        // Type 2 is special price, 1 is normal and 3 is points product; any other type gives an
        // empty label.
        int temp = DataConverter.CLng(type);
        if (temp == 2)
        {
            s = "<font color=red>特价</font>";
        }
        else if (temp == 1)
        {
            s = "<font color=blue>正常</font>";
        }
        else if (temp == 3)
        {
            s = "<font color=blue>积分商品</font>";
        }
        // Review status wins over the type label. Any product whose Istrue is not 1 shows as
        // pending review.
        if (preinfo.Istrue != 1)
        {
            s = "<font color=#999999>待审核</font>";
        }
        return s;
    }
    /// <summary>
    /// 格式化产品价格
    /// </summary>
    public string formatcs(string money, string ProClass, string point)
    {
        string mon;
        // Non-numeric input converts through CDouble before rounding to two places.
        double d = DataConverter.CDouble(money);
        mon = Math.Round(d, 2).ToString();
        // For normal products a whole number gets ".00": 12 becomes "12.00", while 12.5 stays
        // "12.5". ProClass "3" (points product) shows the point value instead of money.
        if (ProClass != "3")
        {
            if (mon.IndexOf(".") == -1)
            {
                mon = mon + ".00";
            }
        }
        else { mon = point; }
        return mon;
    }
    /// <summary>
    /// 类型1、0(是、否)转换成中文(是、否)---new
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public string forisnew(string type)
    {
        string s = "";
        // As with the other flag helpers, 1 shows the label, 0 shows two non-breaking spaces to
        // keep the column width, and any other value gives an empty string.
        int ct = DataConverter.CLng(type);
        if (ct == 1)
        {
            s = "<font color=green>新</font>";
        }
        else if (ct == 0)
        {
            s = "&nbsp;&nbsp;";
        }
        return s;
    }

    /// <summary>
    /// 类型1、0(是、否)转换成中文(是、否)---hot
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public string forishot(string type)
    {
        string s = "";
        int ct = DataConverter.CLng(type);
        if (ct == 1)
        {
            s = "<font color=red>热</font>";
        }
        else if (ct == 0)
        {
            s = "&nbsp;&nbsp;";
        }
        return s;
    }
    /// <summary>
    /// 类型1、0(是、否)转换成中文(是、否)---best
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public string forisbest(string type)
    {
        string s = "";
        int ct = DataConverter.CLng(type);
        if (ct == 1)
        {
            s = "<font color=blue>精</font>";
        }
        else if (ct == 0)
        {
            s = "&nbsp;&nbsp;";
        }
        return s;
    }
    /// <summary>
    /// 图片是否存在
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public string getproimg(string type)
    {
        string s = "";
        if (string.IsNullOrEmpty(type))
        {
            s = "<img src=../../UploadFiles/nopic.gif border=0 width=60 height=45>";
        }
        //判断图片是否存在
        if (!string.IsNullOrEmpty(type)) { type = type.ToLower(); }
        if (!string.IsNullOrEmpty(type))
        {
            // The extension is matched anywhere in the string, not only at the end. For example,
            // "UploadFiles/a.JPG" becomes an img with src ../../uploadfiles/a.jpg.
            if (type.IndexOf(".gif") > -1 || type.IndexOf(".jpg") > -1 || type.IndexOf(".png") > -1)
            {
                s = "<img src=../../" + type + " border=0 width=60 height=45>";
            }
            else
            {
                s = "<img src=../../UploadFiles/nopic.gif border=0 width=60 height=45>";
            }
        }
        else
        {
            s = "<img src=../../UploadFiles/nopic.gif border=0 width=60 height=45>";
        }
        return s;
    }

    #region 批量操作
    /// <summary>
    /// 开始销售
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // "Item" holds the checked row IDs as posted by the form. When it is empty, && skips
        // setproduct and the failure message is shown. Each bulk handler follows this pattern with
        // its own operation code (here 1), then alerts and reloads the page for the same node with
        // groupby=1.
        string itemlist = Request.Form["Item"];
        if (!string.IsNullOrEmpty(itemlist) && bll.setproduct(1, itemlist))
        {
            Response.Write("<script language=javascript>alert('批量设置为开始销售成功!');location.href='ProGroupManage.aspx?NodeID=" + NodeID + "&groupby=1';</script>");
        }
        else
        {
            Response.Write("<script language=javascript>alert('批量设置为开始销售失败!请选择您要设置的数据');location.href='ProGroupManage.aspx?NodeID=" + NodeID + "&groupby=1';</script>");
        }
    }
    /// <summary>
    /// 设置为热销
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        string itemlist = Request.Form["Item"];
        if (!string.IsNullOrEmpty(itemlist) && bll.setproduct(2, itemlist))
        {
            Response.Write("<script language=javascript>alert('批量设置为热卖成功!');location.href='ProGroupManage.aspx?NodeID=" + NodeID + "&groupby=1';</script>");
        }
        else
        {
            Response.Write("<script language=javascript>alert('批量设置为热卖失败!请选择您要设置的数据');location.href='ProGroupManage.aspx?NodeID=" + NodeID + "&groupby=1';</script>");
        }

    }
    /// <summary>
    /// 设置为精品
    /// </summary>
    protected void Button6_Click(object sender, EventArgs e)
    {
        string itemlist = Request.Form["Item"];
        if (!string.IsNullOrEmpty(itemlist) && bll.setproduct(3, itemlist))
        {
            Response.Write("<script language=javascript>alert('批量设为精品成功!');location.href='ProGroupManage.aspx?NodeID=" + NodeID + "&groupby=1';</script>");
        }
        else
        {
            Response.Write("<script language=javascript>alert('批量设为精品失败!请选择您要设置的数据');location.href='ProGroupManage.aspx?NodeID=" + NodeID + "&groupby=1';</script>");
        }
    }
    /// <summary>
    /// 设置为新品
    /// </summary>
    protected void Button5_Click(object sender, EventArgs e)
    {
        string itemlist = Request.Form["Item"];
        if (!string.IsNullOrEmpty(itemlist) && bll.setproduct(4, itemlist))
        {
            Response.Write("<script language=javascript>alert('批量设为新品成功!');location.href='ProGroupManage.aspx?NodeID=" + NodeID + "&groupby=1';</script>");
        }
        else
        {
            Response.Write("<script language=javascript>alert('批量设为新品失败!请选择您要设置的数据');location.href='ProGroupManage.aspx?NodeID=" + NodeID + "&groupby=1';</script>");
        }
    }
    /// <summary>
    /// 批量删除
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button3_Click(object sender, EventArgs e)
    {
        string itemlist = Request.Form["Item"];
        // Code 13 deletes the products. The matching competition records are removed only after
        // setproduct reports success.
        if (!string.IsNullOrEmpty(itemlist) && bll.setproduct(13, itemlist))
        {
            bcompete.GetDeletes(itemlist);
            Response.Write("<script language=javascript>alert('批量删除成功!');location.href='ProGroupManage.aspx?NodeID=" + NodeID + "&groupby=1';</script>");
        }
        else
        {
            Response.Write("<script language=javascript>alert('批量删除失败!请选择您要删除的数据');location.href='ProGroupManage.aspx?NodeID=" + NodeID + "&groupby=1';</script>");
        }

    }



    protected void Button4_Click(object sender, EventArgs e)
    {
        string itemlist = Request.Form["Item"];
        // Operation code 6 stops sales for the checked products.
        if (!string.IsNullOrEmpty(itemlist) && bll.setproduct(6, itemlist))
        {
            Response.Write("<script language=javascript>alert('批量停止销售成功!');location.href='ProGroupManage.aspx?NodeID=" + NodeID + "&groupby=1';</script>");
        }
        else
        {
            Response.Write("<script language=javascript>alert('批量停止销售失败!请选择您要设置的数据');location.href='ProGroupManage.aspx?NodeID=" + NodeID + "&groupby=1';</script>");
        }

    }

    protected void Button7_Click(object sender, EventArgs e)
    {
        string itemlist = Request.Form["Item"];
        // Operation codes 7, 8 and 9 in this handler and the next two clear the hot, best and new
        // flags.
        if (!string.IsNullOrEmpty(itemlist) && bll.setproduct(7, itemlist))
        {
            Response.Write("<script language=javascript>alert('批量取消热卖成功!');location.href='ProGroupManage.aspx?NodeID=" + NodeID + "&groupby=1';</script>");
        }
        else
        {
            Response.Write("<script language=javascript>alert('批量取消热卖失败!请选择您要设置的数据');location.href='ProGroupManage.aspx?NodeID=" + NodeID + "&groupby=1';</script>");
        }

    }
    protected void Button8_Click(object sender, EventArgs e)
    {
        string itemlist = Request.Form["Item"];
        if (!string.IsNullOrEmpty(itemlist) && bll.setproduct(8, itemlist))
        {
            Response.Write("<script language=javascript>alert('批量取消精品成功!');location.href='ProGroupManage.aspx?NodeID=" + NodeID + "&groupby=1';</script>");
        }
        else
        {
            Response.Write("<script language=javascript>alert('批量取消精品失败!请选择您要设置的数据');location.href='ProGroupManage.aspx?NodeID=" + NodeID + "&groupby=1';</script>");
        }

    }

    protected void Button9_Click(object sender, EventArgs e)
    {
        string itemlist = Request.Form["Item"];
        if (!string.IsNullOrEmpty(itemlist) && bll.setproduct(9, itemlist))
        {
            Response.Write("<script language=javascript>alert('批量取消新品成功!');location.href='ProGroupManage.aspx?NodeID=" + NodeID + "&groupby=1';</script>");
        }
        else
        {
            Response.Write("<script language=javascript>alert('批量取消新品失败!请选择您要设置的数据');location.href='ProGroupManage.aspx?NodeID=" + NodeID + "&groupby=1';</script>");
        }

    }
    protected void btnMove_Click(object sender, EventArgs e)
    {
        string itemlist = Request.Form["Item"];
        // Passes the raw ID list to the move page. Nothing happens when no row is checked.
        if (!string.IsNullOrEmpty(itemlist))
        {
            Response.Redirect("ProductMove.aspx?id=" + itemlist);
        }
    }

    /// <summary>
    /// 审核
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button11_Click(object sender, EventArgs e)
    {
        string itemlist = Request.Form["Item"];
        // Operation code 10 approves the checked products, and code 11 in the next handler
        // withdraws approval.
        if (!string.IsNullOrEmpty(itemlist) && bll.setproduct(10, itemlist))
        {
            Response.Write("<script language=javascript>alert('批量审核成功!');location.href='ProGroupManage.aspx?NodeID=" + NodeID + "&groupby=1';</script>");
        }
        else
        {
            Response.Write("<script language=javascript>alert('批量审核失败!请选择您要设置的数据');location.href='ProGroupManage.aspx?NodeID=" + NodeID + "&groupby=1';</script>");
        }

    }
    /// <summary>
    /// 取消审核
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button12_Click(object sender, EventArgs e)
    {
        string itemlist = Request.Form["Item"];
        if (!string.IsNullOrEmpty(itemlist) && bll.setproduct(11, itemlist))
        {
            Response.Write("<script language=javascript>alert('批量取消审核成功!');location.href='ProGroupManage.aspx?NodeID=" + NodeID + "&groupby=1';</script>");
        }
        else
        {
            Response.Write("<script language=javascript>alert('批量取消审核失败!请选择您要设置的数据');location.href='ProGroupManage.aspx?NodeID=" + NodeID + "&groupby=1';</script>");
        }

    }
    protected void Button13_Click(object sender, EventArgs e)
    {
        Response.Redirect("ShopPinput.aspx");
    }
    #endregion
    #region 产品导出到Excel

    /// <summary>
    /// Builds comma-separated text from dt: a header row of column names, then one line per row. It
    /// then writes a script that opens a blank window with that text and asks it to save as a .csv
    /// file.
    /// </summary>
    private void Educe(DataTable dt, int type)
    {
        string redata = "";
        if (dt != null)
        {
            int i = 0;
            for (i = 0; i < dt.Columns.Count; i++)
            {
                redata = redata + dt.Columns[i].ColumnName;

                if (dt.Columns.Count - 1 != i)
                {
                    redata = redata + ",";
                }
            }
            // A literal backslash-n is appended instead of a newline because the text is placed
            // inside a JavaScript string literal, where it becomes a line break.
            redata = redata + "\\n";
            foreach (DataRow dr in dt.Rows)
            {
                for (int k = 0; k < dt.Columns.Count; k++)
                {
                    // Commas inside a value become full-width commas so they do not split the
                    // value into extra columns.
                    if (dr.ItemArray[k].ToString().Trim().IndexOf(",") != -1)
                    {
                        redata = redata + dr.ItemArray[k].ToString().Trim().Replace(",", "，");
                    }
                    else
                    {
                        redata = redata + dr.ItemArray[k].ToString().Trim();
                    }
                    if (dt.Columns.Count - 1 != k)
                    {
                        redata = redata + ",";
                    }
                }
                redata = redata + "\\n";
            }
        }
        string filename = "";
        // Type 1 names the file "<short date>_Output"; any other type uses "_childOutput".
        if (type == 1)
        {
            filename = DateTime.Now.ToShortDateString() + "_Output";
        }
        else
        {
            filename = DateTime.Now.ToShortDateString() + "_childOutput";
        }
        Response.Write("<script>var winname = window.open('', '_blank', 'top=10000');winname.document.open('text/html', 'replace');winname.document.write('" + redata + "');winname.document.execCommand('saveas','','" + filename + ".csv');winname.close();</script>");
        redata = "";

    }
    #endregion
    /// <summary>
    /// txtpage改变，页面接受
    /// </summary>
    protected void txtPage_TextChanged(object sender, EventArgs e)
    {
        // Page_Load has already bound the list with the old page number during this request.
        // Setting this key and binding again forces page 1 with the new size; for example,
        // changing from size 10 on page 4 to size 20 shows page 1.
        this.ViewState["Page"] = "1";
        this.BindDataSource();
    }
}
