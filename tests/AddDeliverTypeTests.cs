/*
 * Drives the admin delivery-method page through a browser session. The tests cover which fields
 * each mode shows, what each mode stores in ZL_Deliver, editing an existing record, and refusal
 * when the permission, the sign-in or the name is missing. Two helpers read a drop-down's selected
 * option and fetch a stored row by name.
 */
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Xunit;

namespace Evretix.Tests
{
    public class AddDeliverTypeTests
    {
        const string Page = "manage/Shop/AddDeliverType.aspx";

        static string Selected(string html, string id)
        {
            // Finds the select whose name ends in "$" plus the id, such as
            // ctl00$Content$DropDownList1. Singleline lets .*? span lines, and a missing select or
            // selection yields an empty string; the option has to list selected before value.
            Match select = Regex.Match(html, "<select[^>]*\\$" + id + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline);
            return Regex.Match(select.Groups[1].Value, "<option selected=\"selected\" value=\"([^\"]*)\"").Groups[1].Value;
        }

        static DataRow Stored(string name)
        {
            // Takes the first row with that name and throws when none was saved.
            return Site.Query("select * from ZL_Deliver where deliname=@p0", name).Rows[0];
        }

        [Fact]
        public void OpensWithFlatFeeThenRegionsWithHomeRegion()
        {
            Site site = Site.SignIn();
            string html = site.Get(Page);
            // A fresh page starts in mode 3, which shows Content_aas but not tx_citykg.
            Assert.Contains("value=\"3\" checked=\"checked\"", html);
            Assert.Contains("Content_aas", html);
            Assert.DoesNotContain("tx_citykg", html);
            html = site.Post(null, new Dictionary<string, string> { { "IsOpen", "2" } }, "IsOpen");
            // Counts every option on the whole page, so an option added or removed anywhere
            // changes the 34.
            Assert.Equal(34, Regex.Matches(html, "<option").Count);
            Assert.Equal("北京", Selected(html, "DropDownList1"));
        }

        [Fact]
        public void AddsEachModeWithItsFields()
        {
            Site site = Site.SignIn();
            site.Get(Page);
            Assert.Contains("添加成功!", site.Post("Button1", new Dictionary<string, string> { { "deliname", "Free1" }, { "IsOpen", "1" }, { "delitype", "9" } }));
            site.Get(Page);
            // Mode 2 has to be chosen by postback before saving so that its region and kg fields
            // are on the form.
            site.Post(null, new Dictionary<string, string> { { "IsOpen", "2" } }, "IsOpen");
            Assert.Contains("添加成功!", site.Post("Button1", new Dictionary<string, string> {
                { "deliname", "Weight1" }, { "DropDownList1", "上海" }, { "tx_citykg", "1.5" }, { "tx_citymoney", "8" }, { "tx_outmoney", "15" }, { "shuilv", "6" } }));
            site.Get(Page);
            // Mode 3 is the default, so no switch is needed; "on" is what a ticked checkbox posts.
            Assert.Contains("添加成功!", site.Post("Button1", new Dictionary<string, string> { { "deliname", "Flat1" }, { "delitype", "12.5" }, { "selectto", "on" } }));

            DataRow free = Stored("Free1"), weight = Stored("Weight1"), flat = Stored("Flat1");
            // Mode 1 stores delitype as 0 even though 9 was posted.
            Assert.Equal(new object[] { 1L, 0.0 }, new object[] { (long)(int)free["istype"], free["delitype"] });
            Assert.Equal(new object[] { 2, "上海", 1.5, 8.0, 15.0, 6.0 }, new object[] { weight["istype"], weight["city"], weight["citykg"], weight["citymoney"], weight["outmoney"], weight["shuilv"] });
            // Mode 3 keeps the amount of 12.5, stores the ticked selectto as 1 and leaves city
            // empty.
            Assert.Equal(new object[] { 3, 12.5, 1, "" }, new object[] { flat["istype"], flat["delitype"], flat["selectto"], flat["city"] });
        }

        [Fact]
        public void EditFillsFormAndUpdatesThatRecord()
        {
            // The row is inserted directly, and the returned id opens it in edit mode.
            int id = Site.Exec("insert into ZL_Deliver (deliname, istype, citykg, city) values ('Edit1', 2, 2, '广东')");
            Site site = Site.SignIn();
            string html = site.Get(Page + "?menu=edit&id=" + id);
            Assert.Equal("广东", Selected(html, "DropDownList1"));
            Assert.Contains("value=\"Edit1\"", html);
            // Saving in edit mode reports an update, and the query below shows the same id changed
            // rather than a second row added.
            Assert.Contains("更新成功!", site.Post("Button1", new Dictionary<string, string> { { "deliname", "Edit2" }, { "DropDownList1", "西藏" } }));
            DataTable rows = Site.Query("select * from ZL_Deliver where deliname like 'Edit%'");
            Assert.Single(rows.Rows);
            Assert.Equal(new object[] { (long)id, "Edit2", "西藏" }, new object[] { (long)rows.Rows[0]["id"], rows.Rows[0]["deliname"], rows.Rows[0]["city"] });
        }

        [Fact]
        public void SwitchingModeShowsItsRows()
        {
            Site site = Site.SignIn();
            site.Get(Page);
            string free = site.Post(null, new Dictionary<string, string> { { "IsOpen", "1" } }, "IsOpen");
            Assert.DoesNotContain("Content_aas", free);
            Assert.DoesNotContain("tx_citykg", free);
            string weight = site.Post(null, new Dictionary<string, string> { { "IsOpen", "2" } }, "IsOpen");
            Assert.Contains("tx_citykg", weight);
            Assert.DoesNotContain("Content_aas", weight);
            string flat = site.Post(null, new Dictionary<string, string> { { "IsOpen", "3" } }, "IsOpen");
            Assert.Contains("Content_aas", flat);
            Assert.DoesNotContain("tx_citykg", flat);
        }

        [Fact]
        public void RefusesWithoutPermissionSignInOrName()
        {
            // An admin signed in with only the OrderList right gets the refusal text and no form.
            string html = Site.SignInNew("OrderList").Get(Page);
            Assert.Contains("没有权限进行此项操作", html);
            Assert.DoesNotContain("<form", html);

            // A session that is not signed in is redirected to the login page.
            Site visitor = new Site(false);
            visitor.Get(Page);
            Assert.Contains("manage/Login.aspx", visitor.Location.ToString());

            Site site = Site.SignIn();
            site.Get(Page);
            // An empty name is not saved; this is checked both on the page and in the table.
            Assert.DoesNotContain("添加成功!", site.Post("Button1", new Dictionary<string, string> { { "deliname", "" }, { "delitype", "3" } }));
            Assert.Empty(Site.Query("select * from ZL_Deliver where deliname=''").Rows);
        }
    }
}
