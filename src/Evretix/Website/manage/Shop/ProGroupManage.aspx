<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manage/Admin.master" Inherits="manage_Shop_ProGroupManage" CodeBehind="ProGroupManage.aspx.cs" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
    <asp:HiddenField ID="Label1_Hid" runat="server" />
    <div><asp:Label ID="lblAddContent" runat="server" /></div>
    <div>排序 <asp:DropDownList ID="txtbyfilde" runat="server" /> <asp:DropDownList ID="txtbyOrder" runat="server" /></div>
    <asp:Repeater ID="Productlist" runat="server">
        <HeaderTemplate><table class="table"><tr><th></th><th>图片</th><th>ID</th><th>商品名称</th><th>类型</th><th>价格</th><th>库存</th><th>属性</th><th>销售</th><th>团购人数</th><th>当前价</th><th>标准商品</th></tr></HeaderTemplate>
        <ItemTemplate><tr><td><input type="checkbox" name="Item" value="<%#Eval("ID")%>" /></td>
            <td><%#getproimg(Eval("Thumbnails") + "")%></td><td><%#Eval("ID")%></td><td><%#Eval("Proname")%></td>
            <td><%#formatnewstype(Eval("ProClass") + "", Eval("ID") + "")%></td>
            <td><%#formatcs(Eval("LinPrice") + "", Eval("ProClass") + "", Eval("Point") + "")%></td>
            <td><%#Stockshow(Eval("ID") + "")%></td>
            <td><%#forisnew(Eval("Isnew") + "")%><%#forishot(Eval("Ishot") + "")%><%#forisbest(Eval("Isbest") + "")%></td>
            <td><%#formattype(Eval("Sales") + "")%></td><td><%#Eval("GroupCount")%></td><td><%#Eval("NowPrice")%></td>
            <td><%#GetStendCon(Eval("NodeID") + "", Eval("ModelID") + "", Eval("ID") + "", Eval("isStand") + "", Eval("UserShopID") + "")%></td></tr></ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <div>共 <asp:Label ID="Allnum" runat="server" /> 个商品
        <asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" /> <asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
        第 <asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageSize" runat="server" /> 页
        每页 <asp:TextBox ID="txtPage" runat="server" AutoPostBack="true" OnTextChanged="txtPage_TextChanged" /> 个
        转到 <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" /> 页</div>
    <div>
        <asp:Button ID="Button1" runat="server" Text="开始销售" OnClick="Button1_Click" />
        <asp:Button ID="Button4" runat="server" Text="停止销售" OnClick="Button4_Click" />
        <asp:Button ID="Button2" runat="server" Text="设为热卖" OnClick="Button2_Click" />
        <asp:Button ID="Button7" runat="server" Text="取消热卖" OnClick="Button7_Click" />
        <asp:Button ID="Button6" runat="server" Text="设为精品" OnClick="Button6_Click" />
        <asp:Button ID="Button8" runat="server" Text="取消精品" OnClick="Button8_Click" />
        <asp:Button ID="Button5" runat="server" Text="设为新品" OnClick="Button5_Click" />
        <asp:Button ID="Button9" runat="server" Text="取消新品" OnClick="Button9_Click" />
        <asp:Button ID="Button11" runat="server" Text="审核" OnClick="Button11_Click" />
        <asp:Button ID="Button12" runat="server" Text="取消审核" OnClick="Button12_Click" />
        <asp:Button ID="Button3" runat="server" Text="批量删除" OnClick="Button3_Click" />
        <asp:Button ID="btnMove" runat="server" Text="移动" OnClick="btnMove_Click" />
        <asp:Button ID="Button13" runat="server" Text="导入商品" OnClick="Button13_Click" />
    </div>
</asp:Content>
