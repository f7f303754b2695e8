<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manage/Admin.master" Inherits="Evretix.Website.manage.Shop.OrderList" CodeBehind="OrderList.aspx.cs" %>
<%@ MasterType VirtualPath="~/manage/Admin.master" %>
<%@ Register TagPrefix="ZL" Namespace="EvreTix.Controls" Assembly="Evretix.Website" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
    <asp:DropDownList ID="quicksouch" runat="server" AutoPostBack="true" OnSelectedIndexChanged="quicksouch_SelectedIndexChanged">
        <asp:ListItem Value="0">全部订单</asp:ListItem>
        <asp:ListItem Value="1">等待确认</asp:ListItem>
        <asp:ListItem Value="2">已经确认</asp:ListItem>
        <asp:ListItem Value="3">等待汇款</asp:ListItem>
        <asp:ListItem Value="4">已经汇款</asp:ListItem>
        <asp:ListItem Value="5">配送中</asp:ListItem>
        <asp:ListItem Value="6">已发货</asp:ListItem>
    </asp:DropDownList>
    <asp:DropDownList ID="souchtable" runat="server">
        <asp:ListItem Value="1">订单号</asp:ListItem>
        <asp:ListItem Value="2">用户名</asp:ListItem>
    </asp:DropDownList>
    <asp:TextBox ID="souchkey" runat="server" />
    <asp:Button ID="souchok" runat="server" Text="搜索" OnClick="souchok_Click" />
    <ZL:ExGridView ID="Egv" runat="server" DataKeyNames="id" AutoGenerateColumns="false" AllowPaging="true" EmptyDataText="没有订单"
        OnPageIndexChanging="Egv_PageIndexChanging" OnRowDataBound="Egv_RowDataBound">
        <Columns>
            <asp:TemplateField><ItemTemplate><%# Getclickbutton(Eval("id").ToString()) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="订单号"><ItemTemplate><%# getorderno(Eval("id").ToString()) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="会员"><ItemTemplate><%# GetUsers(Eval("Userid").ToString()) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="用户名"><ItemTemplate><%# GetUser(Eval("AddUser").ToString()) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="金额"><ItemTemplate><%# getMoney_sign(Eval("Money_code").ToString()) + formatcs(Eval("Ordertype").ToString(), Eval("Ordersamount").ToString()) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="实际金额"><ItemTemplate><%# getshijiage(Eval("id").ToString()) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="确认"><ItemTemplate><%# formatzt(Eval("OrderStatus").ToString(), "0") %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="付款"><ItemTemplate><%# formatzt(Eval("Paymentstatus").ToString(), "1") %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="配送"><ItemTemplate><%# formatzt(Eval("StateLogistics").ToString(), "2") %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="发票"><ItemTemplate><%# fapiao(Eval("Invoiceneeds").ToString()) %></ItemTemplate></asp:TemplateField>
        </Columns>
    </ZL:ExGridView>
    <asp:Button ID="Button1" runat="server" Text="批量删除" OnClick="Button1_Click1" />
    <asp:Button ID="Button2" runat="server" Text="批量确认" OnClick="Button2_Click1" />
    <asp:Button ID="Button3" runat="server" Text="批量汇款" OnClick="Button3_Click1" />
    <asp:HiddenField ID="ThisAll_H" runat="server" /><asp:HiddenField ID="All_H" runat="server" />
    <p>本页合计: <span id="ThisAll"><%= ThisAll_H.Value %></span> 所有订单合计: <span id="All"><%= All_H.Value %></span></p>
</asp:Content>
