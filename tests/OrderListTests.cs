/*
 * Drives the admin order list: which orders and columns it shows, its totals, region limits from
 * work roles, the quick filters, keyword and place search, and paging with a changeable page size.
 * It also covers the delete, confirm and mark-paid buttons and their effects on stock, promotions
 * and amounts. Rows are inserted directly and read back from the HTML or the database, and a
 * prefix on each test's order numbers keeps rows from other tests out of the checks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Evretix.Tests
{
    public class OrderListTests
    {
        const string P = "manage/Shop/OrderList.aspx";

        static int Order(string cols, params object[] vals)
        {
            // Builds one @p placeholder per value: "OrderNo,Shengfen" with two values gives values
            // (@p0,@p1). The result is used as the new order's id.
            return Site.Exec("insert into ZL_Orderinfo (" + cols + ") values (" + string.Join(",", vals.Select((v, i) => "@p" + i)) + ")", vals);
        }

        static string[] Nos(string html, string prefix)
        {
            // Collects the text after each id=number link, skipping an optional font tag, in page
            // order, and keeps only the numbers with the given prefix.
            return Regex.Matches(html, "id=\\d+\">(?:<font[^>]*>)?(\\w+)<").Cast<Match>().Select(m => m.Groups[1].Value).Where(n => n.StartsWith(prefix)).ToArray();
        }

        static string Total(string html, string id)
        {
            // Returns the text of the span with that id, or an empty string when it is missing.
            return Regex.Match(html, "<span id=\"" + id + "\">([^<]*)").Groups[1].Value;
        }

        static Dictionary<string, string> Ch(string key, string value)
        {
            return new Dictionary<string, string> { { key, value } };
        }

        static string[] Rows(string sql, params object[] args)
        {
            // Each row becomes its values joined by spaces, as in "1 110.6".
            return Site.Query(sql, args).Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)).ToArray();
        }

        [Fact]
        public void ListsOrdersOfTypes0And4WithColumnsAndTotals()
        {
            int user = Site.Exec("insert into ZL_User (UserName) values ('ListMember')");
            Site.Exec("insert into ZL_MoneyManage (Money_code, money_sign) values ('LST', '$')");
            Order("OrderNo,Userid,AddUser,Ordersamount,Money_code,Invoiceneeds,OrderStatus,Shengfen", "L1", user, "Li", 100, "LST", 1, 1, "辽宁");
            Order("OrderNo,Ordertype,Ordersamount,Paymentstatus,Shengfen", "L2", 4, 50.4, 1, "辽宁");
            // Only types 0 and 4 are listed, so L3, of type 1, is left out; L1 has the default
            // type.
            Order("OrderNo,Ordertype,Ordersamount,Shengfen", "L3", 1, 70, "辽宁");
            Site site = Site.SignIn();
            string html = site.Get(P);
            Assert.Equal(new[] { "L2", "L1" }, Nos(html, "L"));
            Assert.Contains("<td>ListMember</td><td>Li</td><td>$100.00</td><td>100.00</td><td><font color=blue>已经确认</font></td><td><font color=red>等待汇款</font></td><td><font color=red>配送中</font></td><td><font color=blue>√</font></td>", html);
            // The type 4 order of 50.4 shows as 50, and with no member it shows as a visitor.
            Assert.Contains("<td>游客</td><td>游客</td><td>50</td><td>50</td><td><font color=red>等待确认</font></td><td><font color=blue>已经汇款</font></td>", html);
            // The expected grand total follows the page's rule over every listed order in the
            // table: type 4 amounts are rounded before summing.
            double all = Convert.ToDouble(Site.Query("select sum(case when Ordertype=4 then round(Ordersamount) else Ordersamount end) from ZL_Orderinfo where Ordertype in (0,4)").Rows[0][0]);
            Assert.Equal(all, double.Parse(Total(html, "All")), 2);
            // Within 辽宁 the total is 100 + round(50.4) = 150.00.
            Assert.Equal("150.00", Total(site.Get(P + "?province=辽宁"), "ThisAll"));
        }

        [Fact]
        public void WorkRolesLimitTheListToTheirRegions()
        {
            Site site = Site.SignInNew("OrderList");
            int admin = Convert.ToInt32(Site.Query("select max(AdminId) from ZL_Admin").Rows[0][0]);
            // Regions can be given one per row or comma-separated in one row. This admin gets 西藏,
            // 青海 and 宁夏, so R3 in 新疆 is hidden from it but not from the full admin.
            Site.Exec("insert into ZL_WorkRole (AdminID, Regions) values (@p0, '西藏'), (@p0, '青海,宁夏')", admin);
            Order("OrderNo,Shengfen", "R1", "西藏");
            Order("OrderNo,Shengfen", "R2", "宁夏");
            Order("OrderNo,Shengfen", "R3", "新疆");
            Assert.Equal(new[] { "R2", "R1" }, Nos(site.Get(P), "R"));
            Assert.Equal(new[] { "R3", "R2", "R1" }, Nos(Site.SignIn().Get(P), "R"));
        }

        [Fact]
        public void FiltersByStateKeyAndPlace()
        {
            Order("OrderNo,OrderStatus,AddUser,Shengfen,chengshi,AddTime", "F1", 1, "Fang", "吉林", "长春", "2026-12-03 10:00:00");
            Order("OrderNo,Paymentstatus,StateLogistics,AddUser,Shengfen,chengshi,AddTime", "F2", 1, 1, "Fei", "吉林", "吉林市", "2026-11-03 10:00:00");
            Site site = Site.SignIn();
            site.Get(P);
            // Quick filter 2 picks F1, which has OrderStatus 1; filter 6 picks F2, which has
            // Paymentstatus and StateLogistics set.
            Assert.Equal(new[] { "F1" }, Nos(site.Post(null, Ch("quicksouch", "2"), "quicksouch"), "F"));
            Assert.Equal(new[] { "F2" }, Nos(site.Post(null, Ch("quicksouch", "6"), "quicksouch"), "F"));
            // The default search field matches the order number, and souchtable 2 searches AddUser
            // instead.
            Assert.Equal(new[] { "F2" }, Nos(site.Post("souchok", Ch("souchkey", "F2")), "F"));
            Assert.Equal(new[] { "F1" }, Nos(site.Post("souchok", new Dictionary<string, string> { { "souchtable", "2" }, { "souchkey", "Fang" } }), "F"));
            // province filters on Shengfen, city narrows further on chengshi, and Monthcode
            // filters on the month of AddTime.
            Assert.Equal(new[] { "F1", "F2" }, Nos(site.Get(P + "?province=吉林"), "F"));
            Assert.Equal(new[] { "F2" }, Nos(site.Get(P + "?province=吉林&city=吉林市"), "F"));
            Assert.Equal(new[] { "F1" }, Nos(site.Get(P + "?Monthcode=2026-12"), "F"));
        }

        [Fact]
        public void PagesAndChangesPageSize()
        {
            // Twelve orders, P10 to P21, make two pages at the default size of 10.
            for (int i = 10; i < 22; i++)
            {
                Order("OrderNo,Shengfen", "P" + i, "海南");
            }
            Site site = Site.SignIn();
            Assert.Equal(10, Nos(site.Get(P + "?province=海南"), "P").Length);
            // Posting Page$2 to the grid's unique id shows the last two orders.
            Assert.Equal(new[] { "P20", "P21" }, Nos(site.Post(null, Ch("__EVENTARGUMENT", "Page$2"), "ctl00$Content$Egv"), "P"));
            // Setting the size to 5 returns to page 1, which holds P10 to P14. The size is kept on
            // the next postback, so page 3 holds items 11 and 12.
            Assert.Equal(new[] { "P10", "P11", "P12", "P13", "P14" }, Nos(site.Post(null, Ch("txtPageSize", "5"), "txtPageSize"), "P"));
            Assert.Equal(new[] { "P20", "P21" }, Nos(site.Post(null, Ch("__EVENTARGUMENT", "Page$3"), "ctl00$Content$Egv"), "P"));
        }

        [Fact]
        public void DeleteGivesCartQuantitiesBackToStockOfJisuanFs1()
        {
            int a = Site.Exec("insert into ZL_Commodities (Stock, JisuanFs) values (5, 1)");
            int b = Site.Exec("insert into ZL_Commodities (Stock, JisuanFs) values (5, 0)");
            int o1 = Order("OrderNo", "D1"), o2 = Order("OrderNo", "D2");
            Order("OrderNo", "D3");
            // D1 has 2 of a and 3 of b, and D2 has 4 of a; D3 has no lines and is not deleted.
            Site.Exec("insert into ZL_CartPro (Orderlistid, ProID, Pronum) values (@p0, @p1, 2), (@p0, @p2, 3), (@p3, @p1, 4)", o1, a, b, o2);
            Site site = Site.SignIn();
            site.Get(P);
            // Item carries the ticked order ids, separated by commas.
            site.Post("Button1", Ch("Item", o1 + "," + o2));
            Assert.Equal(new[] { "D3" }, Rows("select OrderNo from ZL_Orderinfo where OrderNo like 'D%'"));
            // a gets back 5 + 2 + 4 = 11 because its JisuanFs is 1, while b, with JisuanFs 0,
            // stays at 5.
            Assert.Equal(new[] { "11", "5" }, Rows("select Stock from ZL_Commodities where ID in (@p0, @p1) order by ID", a, b));
        }

        [Fact]
        public void ConfirmSetsStatusAndEnablesPromotionsOfSettledOrders()
        {
            int settled = Order("OrderNo,Settle", "C1", 1), open = Order("OrderNo", "C2");
            int l1 = Site.Exec("insert into ZL_CartPro (Orderlistid, ProID, Pronum) values (@p0, 0, 1)", settled);
            int l2 = Site.Exec("insert into ZL_CartPro (Orderlistid, ProID, Pronum) values (@p0, 0, 1)", open);
            Site.Exec("insert into ZL_ArticlePromotion (CartProID) values (@p0), (@p1)", l1, l2);
            Site site = Site.SignIn();
            site.Get(P);
            site.Post("Button2", Ch("Item", settled + "," + open));
            // Both orders are confirmed, but only the promotion on the settled order's cart line
            // is enabled.
            Assert.Equal(new[] { "1", "1" }, Rows("select OrderStatus from ZL_Orderinfo where OrderNo like 'C%'"));
            Assert.Equal(new[] { l1.ToString() }, Rows("select CartProID from ZL_ArticlePromotion where IsEnable=1 and CartProID in (@p0, @p1)", l1, l2));
        }

        [Fact]
        public void MarkPaidAddsDeliveryFeeWithTax()
        {
            // A fee of 10 with shuilv 6 gives 10 plus 6% of 10, which is 10.6.
            int d = Site.Exec("insert into ZL_Deliver (deliname, delitype, shuilv) values ('PaidFee', 10, 6)");
            int o0 = Order("OrderNo,Ordersamount,Delivery", "M1", 100, d);
            int o4 = Order("OrderNo,Ordertype,Ordersamount,Delivery", "M2", 4, 50.4, d);
            int none = Order("OrderNo,Ordersamount", "M3", 20.5);
            Site site = Site.SignIn();
            site.Get(P);
            site.Post("Button3", Ch("Item", o0 + "," + o4 + "," + none));
            // M1 gets 100 + 10.6 = 110.6. M2, of type 4, uses its unrounded 50.4 and gets 61. M3
            // has no delivery method and keeps 20.5. All three become paid.
            Assert.Equal(new[] { "1 110.6", "1 61", "1 20.5" }, Rows("select Paymentstatus, Receivablesamount from ZL_Orderinfo where OrderNo like 'M%' order by id"));
        }

        [Fact]
        public void NothingTickedOrNoPermissionChangesNothing()
        {
            int id = Order("OrderNo", "N1");
            Site site = Site.SignIn();
            foreach (string button in new[] { "Button1", "Button2", "Button3" })
            {
                site.Get(P);
                // Posting each button with no Item ticked has to leave the order unchanged.
                site.Post(button);
            }
            Assert.Equal(new[] { "0 0" }, Rows("select OrderStatus, Paymentstatus from ZL_Orderinfo where id=@p0", id));
            // An admin with only the DeliverType right is refused this page.
            Assert.Contains("没有权限进行此项操作", Site.SignInNew("DeliverType").Get(P));
        }
    }
}
