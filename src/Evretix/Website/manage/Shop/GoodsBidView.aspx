<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manage/Admin.master" Inherits="manage_Shop_GoodsBidView" CodeBehind="GoodsBidView.aspx.cs" %>
<%@ MasterType VirtualPath="~/manage/Admin.master" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
    <style>.aspNetDisabled a { pointer-events: none; color: gray; }</style>
    <table class="table">
        <tr><th>出价会员</th><th>出价</th><th>出价时间</th></tr>
        <asp:Repeater ID="Promotions" runat="server"><ItemTemplate>
        <tr><td><%# GetName(Eval("UserID")) %></td><td><%# Eval("Price") %></td><td><%# Eval("AddTime") %></td></tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <div>共 <asp:Label ID="Allnum" runat="server" /> 条出价
        <asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" /> <asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
        第 <asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageSize" runat="server" /> 页
        转到 <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="txtPage_TextChanged" /> 页</div>
</asp:Content>
