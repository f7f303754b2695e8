/*
 * A GridView whose pager row also holds a page-size text box; changing that box posts back and
 * hands the typed text to the txtFunc callback.
 */
using System;
using System.Web.UI.WebControls;

namespace EvreTix.Controls
{
    /// <summary>
    /// 分页栏带每页条数输入框的GridView
    /// </summary>
    public class ExGridView : GridView
    {
        /// <summary>每页条数框改变时调用</summary>
        public Action<string> txtFunc { get; set; }

        protected override void InitializePager(GridViewRow row, int columnSpan, PagedDataSource pagedDataSource)
        {
            base.InitializePager(row, columnSpan, pagedDataSource);
            TextBox box = new TextBox { ID = "txtPageSize", Text = PageSize.ToString(), AutoPostBack = true };
            // The text is passed on as typed, without parsing, and the change is ignored when no
            // callback is set.
            box.TextChanged += (s, e) => txtFunc?.Invoke(box.Text);
            row.Cells[0].Controls.Add(box);
        }
    }
}
