<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/manage/Admin.master" Inherits="manage_Shop_AddDeliverType" CodeBehind="AddDeliverType.aspx.cs" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
    <asp:HiddenField ID="ID_H" runat="server" />
    <asp:HiddenField ID="uptype" runat="server" />
    <table class="table">
        <tr><td>送货方式名称</td><td><asp:TextBox ID="deliname" runat="server" />
            <asp:RequiredFieldValidator ID="deliname_Req" runat="server" ControlToValidate="deliname" ErrorMessage="送货方式名称不能为空" Display="Dynamic" EnableClientScript="false" /></td></tr>
        <tr><td>说明</td><td><asp:TextBox ID="deliinfo" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td>计费方式</td><td><asp:RadioButtonList ID="IsOpen" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="IsOpen_SelectedIndexChanged">
            <asp:ListItem Value="1">免费</asp:ListItem>
            <asp:ListItem Value="2">按重量计费</asp:ListItem>
            <asp:ListItem Value="3">固定运费</asp:ListItem>
        </asp:RadioButtonList></td></tr>
        <tr id="aas" runat="server"><td>运费</td><td><asp:TextBox ID="delitype" runat="server" /> 元</td></tr>
    </table>
    <div id="aa2" runat="server">
        <table class="table">
            <tr><td>所在地区</td><td><asp:DropDownList ID="DropDownList1" runat="server" /></td></tr>
            <tr><td>本地区</td><td>首重 <asp:TextBox ID="tx_citykg" runat="server" /> 公斤 <asp:TextBox ID="tx_citymoney" runat="server" /> 元，
                续重每 <asp:TextBox ID="tx_bigcitykg" runat="server" /> 公斤 <asp:TextBox ID="tx_bigcitymoney" runat="server" /> 元，
                最高 <asp:TextBox ID="tx_maxcity" runat="server" /> 元</td></tr>
            <tr><td>其他地区</td><td>首重 <asp:TextBox ID="tx_outkg" runat="server" /> 公斤 <asp:TextBox ID="tx_outmoney" runat="server" /> 元，
                续重每 <asp:TextBox ID="tx_bigoutkg" runat="server" /> 公斤 <asp:TextBox ID="tx_bigoutmoney" runat="server" /> 元，
                最高 <asp:TextBox ID="tx_maxout" runat="server" /> 元</td></tr>
        </table>
    </div>
    <table class="table">
        <tr><td>税率</td><td><asp:TextBox ID="shuilv" runat="server" /> %</td></tr>
        <tr><td>默认送货方式</td><td><asp:CheckBox ID="selectto" runat="server" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
    </table>
</asp:Content>
