/*
 * Tests the group-buy product management page through the Site helper. Each test seeds tables with
 * Site.Exec, signs in, and gets or posts back the page, then reads the returned HTML with regexes
 * or the database with Site.Query. Product and Members build tier and deposit rows, and Ids,
 * CountAndPrice and Span pull checkbox ids, the count and price cells, and labelled spans out of
 * the markup. A Post continues from the page the session last loaded, so tests Get the page before
 * a fresh postback. CallOnRequest reaches the page's public publish and withdraw methods through a
 * temporary page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Evretix.Tests
{
    public class ProGroupManageTests
    {
        /// <summary>
        /// Relative URL that every request starts from; query strings are appended to it.
        /// </summary>
        const string Page = "manage/Shop/ProGroupManage.aspx";

        // A group-buy product with tiers (number, price, ...)
        static int Product(params int[] tiers)
        {
            int id = Site.Exec("insert into ZL_Commodities (Proname) values ('g')");
            // Tiers are read in pairs of Number then Price, so an odd count would index past the
            // end; Product() with no tiers makes a product without group-buy rows.
            for (int i = 0; i < tiers.Length; i += 2)
            {
                Site.Exec("insert into ZL_GroupBuy (ShopID, Number, Price) values (@p0, @p1, @p2)", id, tiers[i], tiers[i + 1]);
            }
            return id;
        }

        static void Members(int id, params int[] deposits)
        {
            foreach (int d in deposits)
            {
                // Every row belongs to user 1; the tests treat deposit 1 as a paid member and 0 as
                // unpaid.
                Site.Exec("insert into ZL_GroupBuyList (ProID, UserID, Deposit) values (@p0, 1, @p1)", id, d);
            }
        }

        static Dictionary<string, string> F(params string[] kv)
        {
            // Arguments alternate key and value; integer halving drops an odd trailing key, and a
            // repeated key makes ToDictionary throw.
            return Enumerable.Range(0, kv.Length / 2).ToDictionary(i => kv[2 * i], i => kv[2 * i + 1]);
        }

        static List<int> Ids(string html)
        {
            // Values of the Item checkboxes, one per listed product, in page order.
            return Regex.Matches(html, "name=\"Item\" value=\"(\\d+)\"").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).ToList();
        }

        static string CountAndPrice(string html, int id)
        {
            // Starts at the product's checkbox and lazily takes the first digits cell followed by
            // a price cell just before the ProductManage link; Singleline lets .*? cross lines.
            // With no match both groups are empty and the result is one space.
            Match m = Regex.Match(html, "value=\"" + id + "\" />.*?<td>(\\d+)</td><td>([^<]*)</td>\\s*<td><a href='ProductManage", RegexOptions.Singleline);
            return m.Groups[1].Value + " " + m.Groups[2].Value;
        }

        static string Span(string html, string id)
        {
            // Text of the element whose id ends in Content_ plus the given name, or empty when
            // absent.
            return Regex.Match(html, "Content_" + id + "\">([^<]*)<").Groups[1].Value;
        }

        // A caller of the page's public AddProduModel and DelModel: a page of the page's class, put in the site for the test
        static string CallOnRequest(string query)
        {
            // Goes two levels up from the database file, then into manage/Shop, so the caller sits
            // beside the page class it inherits.
            string caller = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Site.Db)), "manage", "Shop", "ProGroupCaller.aspx");
            // Without usershopid the caller runs AddProduModel, which takes its inputs from the
            // query string; with it, the caller prints DelModel's boolean after "DelModel:".
            // Response.End stops the rest of the page life cycle.
            File.WriteAllText(caller, "<%@ Page Language=\"C#\" Inherits=\"manage_Shop_ProGroupManage\" %><script runat=\"server\">protected override void OnInit(EventArgs e) {"
                + " if (Request.QueryString[\"usershopid\"] == null) AddProduModel(); else Response.Write(\"DelModel:\" + DelModel(int.Parse(Request.QueryString[\"id\"]), int.Parse(Request.QueryString[\"usershopid\"]))); Response.End(); }</script>");
            try
            {
                return Site.SignIn().Get("manage/Shop/ProGroupCaller.aspx?" + query);
            }
            finally
            {
                // Deleted even when the request throws, so no caller page is left for later tests.
                File.Delete(caller);
            }
        }

        [Fact]
        public void PublishesProductOnRequestAndTakesItBack()
        {
            // Model table that publishing writes into; its Author field is registered in
            // ZL_ModelField below.
            Site.Exec("create table ZL_P_Goods (ID int, Author nvarchar(50))");
            int model = Site.Exec("insert into ZL_Model (ItemName, TableName) values ('商品', 'ZL_P_Goods')");
            Site.Exec("insert into ZL_ModelField (ModelID, FieldName, FieldType) values (@p0, 'Author', 'TextType')", model);
            int pid = Site.Exec("insert into ZL_Commodities (ID, Proname, Dengji) values (900, 'Pub1', 4)");
            // Binding row on the source product, used to check that it is copied onto the
            // published copy.
            Site.Exec("insert into ZL_BindFlolar (Sid, BindSid, AddTime, UserID, Snum) values (@p0, 77, '2026-12-01', -1, 2)", pid);
            Assert.Contains("标准商品设置成功", CallOnRequest("ModelID=" + model + "&NodeID=5&id=" + pid));
            DataRow product = Site.Query("select * from ZL_Commodities where ID=@p0", pid).Rows[0];
            // Publishing stores the new user-product id on the source product, and the later
            // queries key on it.
            int published = Convert.ToInt32(product["UserShopID"]);
            Assert.Equal(1L, Convert.ToInt64(product["isStand"]));
            Assert.Equal("Pub1", Site.Query("select Proname from ZL_UserProduct where ID=@p0 and Nodeid=5", published).Rows[0][0]);
            Assert.Equal(1L, Convert.ToInt64(Site.Query("select EliteLevel from ZL_CommonModel where ItemID=@p0 and Title='Pub1'", published).Rows[0][0]));
            Assert.Single(Site.Query("select * from ZL_P_Goods where ID=@p0 and Author=''", published).Rows);
            Assert.Single(Site.Query("select * from ZL_BindFlolar where Sid=@p0 and BindSid=77 and Snum=2", published).Rows);

            // Withdrawing deletes the copy and its bindings and clears isStand; a second
            // withdrawal of the same id returns False.
            Assert.Contains("DelModel:True", CallOnRequest("id=" + pid + "&usershopid=" + published));
            Assert.Empty(Site.Query("select * from ZL_UserProduct where ID=@p0", published).Rows);
            Assert.Empty(Site.Query("select * from ZL_BindFlolar where Sid=@p0", published).Rows);
            Assert.Equal(0L, Convert.ToInt64(Site.Query("select isStand from ZL_Commodities where ID=@p0", pid).Rows[0][0]));
            Assert.Contains("DelModel:False", CallOnRequest("id=" + pid + "&usershopid=" + published));
        }

        [Fact]
        public void ListsGroupBuyProductsWithCountAndPrice_FiltersByStart_ShowsNodeLinks()
        {
            int reached = Product(2, 90, 5, 80), waiting = Product(10, 50), plain = Product();
            // reached counts 3 paid members, so it passes tier 2 and not tier 5, giving 90;
            // waiting has 1 of 10, so its price shows --. plain has no tiers and must not be
            // listed.
            Members(reached, 1, 1, 1, 0);
            Members(waiting, 1);
            Site site = Site.SignIn();
            // txtPage=1000 sets a page size large enough for every seeded product to appear on one
            // page.
            string html = site.Get(Page + "?txtPage=1000");
            Assert.Equal("3 90", CountAndPrice(html, reached));
            Assert.Equal("1 --", CountAndPrice(html, waiting));
            Assert.DoesNotContain(plain, Ids(html));
            List<int> started = Ids(site.Get(Page + "?txtPage=1000&start=istrue")), notStarted = Ids(site.Get(Page + "?txtPage=1000&start=isfalse"));
            Assert.True(started.Contains(reached) && !started.Contains(waiting) && notStarted.Contains(waiting) && !notStarted.Contains(reached));
            int m1 = Site.Exec("insert into ZL_Model (ItemName, TableName) values ('商品', 'ZL_C_Shop')");
            int m2 = Site.Exec("insert into ZL_Model (ItemName, TableName) values ('图书', 'ZL_C_Book')");
            // ContentModel lists model ids; 9999 has no model row and gives no add link, so
            // exactly two links appear, in list order.
            int node = Site.Exec("insert into ZL_Node (NodeName, ContentModel) values ('团购区', @p0)", m1 + "," + m2 + ",9999");
            html = site.Get(Page + "?NodeID=" + node);
            Assert.Contains("'>团购区</a>", html);
            Assert.Equal(new[] { "添加商品", "添加图书" }, Regex.Matches(html, "href=\"###\">([^<]*)<").Cast<Match>().Select(m => m.Groups[1].Value));
        }

        [Fact]
        public void SortsByEachFieldBothWays_SetsPageSize_PagesByLinksAndJump()
        {
            // low is below high in every sort field, including ID because it is inserted first;
            // the third product makes three pages once the size is 1.
            int low = Product(5, 1), high = Product(5, 1);
            Product(5, 1);
            Site.Exec("update ZL_Commodities set AddTime='2020-01-01', UpdateTime='2020-01-01', AllClickNum=1, Dengji=1, Stock=1 where ID=@p0", low);
            Site.Exec("update ZL_Commodities set AddTime='2021-01-01', UpdateTime='2021-01-01', AllClickNum=2, Dengji=2, Stock=2 where ID=@p0", high);
            Site site = Site.SignIn();
            site.Get(Page);
            // No button is pressed; the control named as the third argument is the one posting
            // back, and the reply must still carry view state.
            Assert.Contains("__VSTATE", site.Post(null, F("txtPage", "1000"), "txtPage"));
            foreach (string field in new[] { "ID", "AddTime", "UpdateTime", "AllClickNum", "Dengji", "Stock" })
            {
                foreach (string order in new[] { "asc", "desc" })
                {
                    List<int> ids = Ids(site.Post(null, F("txtbyfilde", field, "txtbyOrder", order), "txtbyOrder"));
                    // Only the relative order of low and high is checked; the third product may
                    // sit anywhere.
                    Assert.True(ids.IndexOf(low) < ids.IndexOf(high) == (order == "asc"), field + " " + order);
                }
            }
            string html = site.Post(null, F("txtPage", "1"), "txtPage");
            Assert.Equal(Span(html, "Allnum"), Span(html, "PageSize"));
            // Picking 2 in the page list jumps straight to page two, which holds a single product.
            html = site.Post(null, F("DropDownList1", "2"), "DropDownList1");
            Assert.Equal("2", Span(html, "Nowpage"));
            Assert.Single(Ids(html));
            // The next-page link's href is a query string, so it is appended to Page.
            html = site.Get(Page + Regex.Match(html, "Downpage\"[^>]*><a href=([^>]*)>").Groups[1].Value);
            Assert.Equal("3", Span(html, "Nowpage"));
            Assert.Single(Ids(html));
            html = site.Get(Page + Regex.Match(html, "Toppage\"[^>]*><a href=([^>]*)>").Groups[1].Value);
            Assert.Equal("1", Span(html, "Nowpage"));
            Assert.Single(Ids(html));
        }

        static string Column(string column, string ids)
        {
            return string.Join(",", Site.Query("select " + column + " from ZL_Commodities where ID in (" + ids + ") order by ID").Rows.Cast<DataRow>().Select(r => r[0]));
        }

        [Fact]
        public void BatchButtonsChangeOnlyTickedProducts_DeleteTakesBids_NothingTickedFails()
        {
            int a = Product(5, 1), b = Product(5, 1), other = Product(5, 1);
            string ticked = a + "," + b, all = ticked + "," + other;
            Site site = Site.SignIn();
            // Each entry gives the button, the column it changes and the value it sets.
            foreach (string test in new[] { "Button1 Sales 1", "Button4 Sales 0", "Button2 Ishot 1", "Button7 Ishot 0", "Button6 Isbest 1",
                "Button8 Isbest 0", "Button5 Isnew 1", "Button9 Isnew 0", "Button11 Istrue 1", "Button12 Istrue 0" })
            {
                string[] t = test.Split(' ');
                int value = int.Parse(t[2]);
                // All three products first get the opposite value, so the change is visible and
                // the unticked product's value is known.
                Site.Exec("update ZL_Commodities set " + t[1] + "=@p0 where ID in (" + all + ")", 1 - value);
                site.Get(Page);
                Assert.Contains("成功", site.Post(t[0], F("Item", ticked)));
                site.Get(Page);
                // A post with nothing ticked reports failure and must change nothing.
                Assert.Contains("失败", site.Post(t[0]));
                // For example, "Button4 Sales 0" expects "0,0,1".
                Assert.Equal(value + "," + value + "," + (1 - value), Column(t[1], all));
            }
            foreach (int id in new[] { a, b, other })
            {
                // One bid per product shows that deleting removes the ticked products' bids and
                // keeps the other's.
                Site.Exec("insert into ZL_ShopCompete (ProID, UserID, Price, AddTime) values (@p0, 1, 5, '2026-01-01')", id);
            }
            site.Get(Page);
            Assert.Contains("批量删除失败", site.Post("Button3"));
            site.Get(Page);
            Assert.Contains("批量删除成功", site.Post("Button3", F("Item", ticked)));
            Assert.Equal(other.ToString(), Column("ID", all));
            Assert.Equal(other.ToString(), string.Join(",", Site.Query("select ProID from ZL_ShopCompete where ProID in (" + all + ")").Rows.Cast<DataRow>().Select(r => r[0])));
        }

        [Fact]
        public void MoveRedirectsWithTickedIds_ImportRedirects()
        {
            Site site = Site.SignIn();
            site.Get(Page);
            // Ids 7 and 8 need not exist; the ticked values are passed straight into the move
            // page's query.
            site.Post("btnMove", F("Item", "7,8"));
            Assert.EndsWith("/manage/Shop/ProductMove.aspx?id=7,8", site.Location.ToString());
            site.Get(Page);
            site.Post("Button13");
            Assert.EndsWith("/manage/Shop/ShopPinput.aspx", site.Location.ToString());
        }

        [Fact]
        public void AdminWithoutProductManageIsRefused()
        {
            // This admin holds only these two rights and lacks product management.
            Assert.Contains("没有权限进行此项操作", Site.SignInNew("OrderList,DeliverType").Get(Page));
        }

        [Fact]
        public void CurrentPriceIsTheLastTierPassed_CountingPaidMembersOfTheProductOnly()
        {
            // tiers has 4 paid members, which passes numbers 3 and 2 but not 5, and shows 85, the
            // price of tier 3, although tier 2 was inserted later. exact has 2 paid members and a
            // tier of 2 yet shows --, so reaching the number alone does not pass the tier, and the
            // other product's members are not counted.
            int tiers = Product(5, 70, 3, 85, 2, 90), exact = Product(2, 90);
            Members(tiers, 1, 1, 1, 1, 0, 0);
            Members(exact, 1, 1, 0);
            string html = Site.SignIn().Get(Page + "?txtPage=1000");
            Assert.Equal("4 85", CountAndPrice(html, tiers));
            Assert.Equal("2 --", CountAndPrice(html, exact));
        }
    }
}
