/*
 * Backs an admin page that adds or edits one shop delivery method. Page_Load checks access, fills
 * the region list and, when the query string has menu=edit, loads the stored record by id into the
 * form and records in hidden fields that a save should update it. IsOpen's value 1, 2 or 3 picks
 * the pricing mode, and both the edit load and IsOpen_SelectedIndexChanged use it to choose which
 * of the rows aas and aa2 is shown. Button1_Click builds a model from the form for that mode and
 * passes it, with the mode number, to Update or Add. It then writes a script that alerts the
 * result and returns to DeliverType.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EvreTix.Common;
using EvreTix.Model;
using EvreTix.BLL;

public partial class manage_Shop_AddDeliverType : CustomerPageAction
{ 
    /// <summary>
    /// Shared by Page_Load, which reads the record being edited, and Button1_Click, which saves it.
    /// A new instance is made with the page on every request.
    /// </summary>
    B_Delivier bll = new B_Delivier();

    protected void Page_Load(object sender, EventArgs e)
    {
        // The access and single-login checks run on every request, both first loads and postbacks,
        // before the form is touched.
        function.AccessRule();
        B_Admin badmin = new B_Admin();
        badmin.CheckMultiLogin();

        // Region names joined by the ideographic comma '、'. They are split on that character
        // below, and each piece becomes one DropDownList1 item.
        string strKy = "辽宁、吉林、黑龙江、河北、山西、陕西、甘肃、青海、山东、安徽、江苏、浙江、河南、湖北、湖南、江西、台湾、福建、云南、海南、四川、贵州、广东、内蒙古、新疆、广西、西藏、宁夏、北京、上海、天津、重庆、香港、澳门";

        if (!IsPostBack)
        {
        // The list is filled only on the first request. Postbacks use whatever the list already
        // holds.
        string[] strs = strKy.Split('、');
        for (int i = 0; i < strs.Length; i++)
        {
            DropDownList1.Items.Add(strs[i].Trim());
        }


        // Preselects the configured default region. The value must equal one of the names just
        // added, because DropDownList rejects a SelectedValue that is not among its items.
        DropDownList1.SelectedValue = EvreTix.Components.SiteConfig.DeliverConfig.City;

            // New entries start in mode 3 with only aas shown, the same layout
            // IsOpen_SelectedIndexChanged gives for 3. The edit branch below may replace this.
            aas.Visible = true;
            aa2.Visible = false;
            IsOpen.SelectedValue="3";
            
        }

        if (!badmin.ChkPermissions("DeliverType"))
        {
            function.WriteErrMsg("没有权限进行此项操作");
        }

        string act = Request.QueryString["menu"];
        // The id matters only when menu is "edit".
        int id = DataConverter.CLng(Request.QueryString["id"]);

        // This block runs after the region items exist, so model.city can select one of them.
        if (!IsPostBack)
        {
            if (act == "edit")
            {
                M_Delivier model = bll.GetDelivierByid(id);
                int istype = model.istype;
                ID_H.Value = model.id.ToString();
                // On the save postback, Button1_Click reads "update" here and the id in ID_H to
                // call Update rather than Add. Without this value the save goes to Add.
                uptype.Value = "update";
                deliname.Text = model.deliname;
                deliinfo.Text = model.deliinfo;
                shuilv.Text = model.shuilv.ToString();
                IsOpen.SelectedValue = istype.ToString();
                if (model.selectto == 1)
                {
                    selectto.Checked = true;
                }
                else
                {
                    selectto.Checked = false;
                }
                // Example: istype 2 fills both the tx_city* and tx_out* groups and shows aa2.
                // istype 3 fills delitype and shows aas. istype 1 hides both. Any other value
                // keeps the defaults set in the first block.
                switch (istype)
                {
                    case 1:
                        aas.Visible = false;
                        aa2.Visible = false;
                        break;

                    case 2:
                        tx_citymoney.Text = model.citymoney.ToString();
                        tx_citykg.Text = model.citykg.ToString();

                        tx_bigcitykg.Text = model.bigcitykg.ToString();
                        tx_bigcitymoney.Text = model.bigcitymoney.ToString();
                        tx_maxcity.Text = model.maxcity.ToString();

                        tx_outmoney.Text = model.outmoney.ToString();
                        tx_outkg.Text = model.outkg.ToString();

                        tx_bigoutkg.Text = model.bigoutkg.ToString();
                        tx_bigoutmoney.Text = model.bigoutmoney.ToString();
                        tx_maxout.Text = model.maxout.ToString();

                        // Replaces the configured default with the stored region. It has the same
                        // rule that the value must match an item.
                        DropDownList1.SelectedValue = model.city;

                        aas.Visible = false;
                        aa2.Visible = true;
                        break;
                    case 3:
                        delitype.Text = model.delitype.ToString();
                        aas.Visible = true;
                        aa2.Visible = false;
                        break;
                }
            }
            // The breadcrumb is set only on first load. The workbench link is built from
            // customPath2.
            Call.SetBreadCrumb(Master, "<li><a href='" + customPath2 + "I/Main.aspx'>工作台</a></li><li><a href='ProductManage.aspx'>商城管理</a></li> <li><a href='DeliverType.aspx'>商城设置</a></li><li><a href='DeliverType.aspx'>送货方式管理</a></li><li>添加送货方式</li>");
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        
        // If any validator fails, nothing is saved and no script is written.
        if (Page.IsValid)
        {
            // The selected mode decides which fields go into the model, and it is passed as the
            // second argument to Update or Add. A value outside 1 to 3 matches no case and saves
            // nothing.
            int type = DataConverter.CLng(IsOpen.SelectedValue);
            M_Delivier model = new M_Delivier();
            switch (type)
            {
                case 1:
                    // ID_H holds the id written during the edit load.
                    model.id = DataConverter.CLng(ID_H.Value);
                    model.deliname = deliname.Text.Trim();
                    model.deliinfo = deliinfo.Text.Trim();
                    // Mode 1 copies exactly the same fields as mode 3, including delitype. The two
                    // differ only in the mode number passed to the BLL.
                    model.delitype = DataConverter.CDouble(delitype.Text);
                    model.shuilv = DataConverter.CDouble(shuilv.Text);
                    model.istype = DataConverter.CLng(IsOpen.SelectedValue);
                    if (selectto.Checked)
                    {
                        model.selectto = 1;
                    }
                    else
                    {
                        model.selectto = 0;
                    }
                    // isuse is set to 1 on every save, whether the save adds or updates.
                    model.isuse = 1;

                    if (uptype.Value == "update")
                    {
                        if (bll.Update(model, 1))
                        {
                            // Success and failure both alert, then move the browser back to
                            // DeliverType.aspx, so the page is not shown again after a save.
                            Response.Write("<script language=javascript>alert('更新成功!');location.href='DeliverType.aspx';</script>");
                        }
                        else
                        {
                            Response.Write("<script language=javascript>alert('更新失败!');location.href='DeliverType.aspx';</script>");
                        }
                    }
                    else
                    {
                        if (bll.Add(model, 1))
                        {
                            Response.Write("<script language=javascript>alert('添加成功!');location.href='DeliverType.aspx';</script>");
                        }
                        else
                        {
                            Response.Write("<script language=javascript>alert('添加失败!');location.href='DeliverType.aspx';</script>");
                        }
                    }

                    break;

                case 2:
                    model.id = DataConverter.CLng(ID_H.Value);
                    model.deliname = deliname.Text.Trim();
                    model.deliinfo = deliinfo.Text.Trim();
                    model.delitype = DataConverter.CDouble(delitype.Text);
                    model.shuilv = DataConverter.CDouble(shuilv.Text);
                    model.istype = DataConverter.CLng(IsOpen.SelectedValue);
                    if (selectto.Checked)
                    {
                        model.selectto = 1;
                    }
                    else
                    {
                        model.selectto = 0;
                    }
                    model.isuse = 1;

                    // Mode 2 also stores two groups of tier fields, tx_city* and tx_out*. Money
                    // and max fields are converted with CDouble, and kg fields with CFloat.
                    model.citymoney = DataConverter.CDouble(tx_citymoney.Text);
                    model.citykg = DataConverter.CFloat(tx_citykg.Text);

                    model.bigcitykg = DataConverter.CFloat(tx_bigcitykg.Text);
                    model.bigcitymoney = DataConverter.CDouble(tx_bigcitymoney.Text);
                    model.maxcity = DataConverter.CDouble(tx_maxcity.Text);

                    model.outmoney = DataConverter.CDouble(tx_outmoney.Text);
                    model.outkg = DataConverter.CFloat(tx_outkg.Text);

                    model.bigoutkg = DataConverter.CFloat(tx_bigoutkg.Text);
                    model.bigoutmoney = DataConverter.CDouble(tx_bigoutmoney.Text);
                    model.maxout = DataConverter.CDouble(tx_maxout.Text);

                    // The region is stored only in mode 2, matching the edit load, which restores
                    // it only for istype 2.
                    model.city = DropDownList1.SelectedValue;

                    if (uptype.Value == "update")
                    {
                        if (bll.Update(model, 2))
                        {
                            Response.Write("<script language=javascript>alert('更新成功!');location.href='DeliverType.aspx';</script>");
                        }
                        else
                        {
                            Response.Write("<script language=javascript>alert('更新失败!');location.href='DeliverType.aspx';</script>");
                        }
                    }
                    else
                    {
                        if (bll.Add(model, 2))
                        {
                            Response.Write("<script language=javascript>alert('添加成功!');location.href='DeliverType.aspx';</script>");
                        }
                        else
                        {
                            Response.Write("<script language=javascript>alert('添加失败!');location.href='DeliverType.aspx';</script>");
                        }
                    }

                    break;
                // Mode 3 has the same field set as mode 1. Its delitype box is the one shown in
                // the aas row.
                case 3:
                    model.id = DataConverter.CLng(ID_H.Value);
                    model.deliname = deliname.Text.Trim();
                    model.deliinfo = deliinfo.Text.Trim();
                    model.delitype = DataConverter.CDouble(delitype.Text);
                    model.shuilv = DataConverter.CDouble(shuilv.Text);
                    model.istype = DataConverter.CLng(IsOpen.SelectedValue);
                    if (selectto.Checked)
                    {
                        model.selectto = 1;
                    }
                    else
                    {
                        model.selectto = 0;
                    }
                    model.isuse = 1;

                    if (uptype.Value == "update")
                    {
                        if (bll.Update(model, 3))
                        {
                            Response.Write("<script language=javascript>alert('更新成功!');location.href='DeliverType.aspx';</script>");
                        }
                        else
                        {
                            Response.Write("<script language=javascript>alert('更新失败!');location.href='DeliverType.aspx';</script>");
                        }
                    }
                    else
                    {
                        if (bll.Add(model, 3))
                        {
                            Response.Write("<script language=javascript>alert('添加成功!');location.href='DeliverType.aspx';</script>");
                        }
                        else
                        {
                            Response.Write("<script language=javascript>alert('添加失败!');location.href='DeliverType.aspx';</script>");
                        }
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// Runs on a postback after the IsOpen selection changes. It applies the same row visibility as
    /// the edit load, so the form shows only the rows for the chosen mode. Example: picking 2 hides
    /// aas and shows aa2.
    /// </summary>
    protected void IsOpen_SelectedIndexChanged(object sender, EventArgs e)
    {
        int type = DataConverter.CLng(IsOpen.SelectedValue);
        switch (type)
        {
            case 1:
                aas.Visible = false;
                aa2.Visible = false;
                break;


            case 2:
                aas.Visible = false;
                aa2.Visible = true;
                break;


            case 3:
                aas.Visible = true;
                aa2.Visible = false;
                break;

        }
    }
  
}
