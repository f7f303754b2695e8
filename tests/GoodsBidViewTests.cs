/*
 * Checks a product's bid list: the total, ten bids per page, the first, previous, next and last
 * links, and the page drop-down. It also covers a product with no bids and how the id is encoded
 * in links. Each test builds its own product and bids.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Evretix.Tests
{
    public class GoodsBidViewTests
    {
        const string Page = "manage/Shop/GoodsBidView.aspx?id=";

        static int Product(int bids)
        {
            int pro = Site.Exec("insert into ZL_Commodities (Stock) values (1)");
            int[] users = { Site.Exec("insert into ZL_User (UserName) values ('BidAnn')"), Site.Exec("insert into ZL_User (UserName) values ('BidBo')") };
            for (int i = 1; i <= bids; i++)
            {
                // Bid i goes to one of the two users in turn, with price 100 + i and minute i, so
                // 25 bids have prices from 101 to 125, and price and time rise together.
                Site.Exec("insert into ZL_ShopCompete (ProID, UserID, Price, AddTime) values (@p0, @p1, @p2, @p3)", pro, users[i % 2], 100 + i, "2026-01-01 10:" + i.ToString("00"));
            }
            return pro;
        }

        static string Follow(Site site, string text)
        {
            // The pattern expects unquoted href values; the href is resolved against the current
            // address before it is fetched.
            return site.Get(new System.Uri(site.Location, Regex.Match(site.Html, "<a href=([^>]*)>" + text + "</a>").Groups[1].Value).ToString());
        }

        static void Shows(string html, int page, int rows, string firstPrice, bool prev, bool next)
        {
            // The page count is fixed at 3, which fits only the 25-bid data: 25 bids at 10 per
            // page give pages of 10, 10 and 5 rows.
            Assert.Contains("Nowpage\">" + page + "</span>/<span id=\"ctl00_Content_PageSize\">3<", html);
            Assert.Equal(rows, Regex.Matches(html, "<tr><td>").Count);
            // This only checks that some bid row has the price; with bids listed from highest
            // down, pages 1, 2 and 3 hold 125, 115 and 105.
            Assert.Matches("<tr><td>Bid\\w+</td><td>" + firstPrice + "<", html);
            // Nextpage is the previous-page label and Downpage the next-page label; each gets
            // class aspNetDisabled when it cannot be used.
            Assert.Equal(!prev, html.Contains("Nextpage\" class=\"aspNetDisabled\""));
            Assert.Equal(!next, html.Contains("Downpage\" class=\"aspNetDisabled\""));
        }

        [Fact]
        public void PagesBidsByTenWithLinks()
        {
            Site site = new Site();
            string html = site.Get(Page + Product(25));
            Assert.Contains("Allnum\">25<", html);
            Assert.Contains("<td>BidAnn</td>", html);
            Assert.Contains("<td>BidBo</td>", html);
            Shows(html, 1, 10, "125", false, true);
            Shows(Follow(site, "下一页"), 2, 10, "115", true, true);
            Shows(Follow(site, "下一页"), 3, 5, "105", true, false);
            Shows(Follow(site, "上一页"), 2, 10, "115", true, true);
            Shows(Follow(site, "尾页"), 3, 5, "105", true, false);
            Shows(Follow(site, "首页"), 1, 10, "125", false, true);
        }

        [Fact]
        public void PageJumpShowsPickedPage()
        {
            Site site = new Site();
            site.Get(Page + Product(25));
            string html = site.Post(null, new Dictionary<string, string> { { "DropDownList1", "3" } }, "DropDownList1");
            Shows(html, 3, 5, "105", true, false);
            Assert.Contains("<option selected=\"selected\" value=\"3\">", html);
        }

        [Fact]
        public void NoBidsShowsNone()
        {
            string html = new Site().Get(Page + Product(0));
            Assert.Contains("Allnum\">0<", html);
            Assert.DoesNotContain("<tr><td>", html);
        }

        [Fact]
        public void LinksCarryTheIdEncoded()
        {
            string html = new Site().Get(Page + "7%20x");
            // The id arrives decoded as "7 x" and is re-encoded with a plus sign; the first-page
            // link uses Currentpage=0.
            Assert.Contains("<a href=?id=7+x&Currentpage=0>首页</a>", html);
        }
    }
}
