/*
 * Masks every ZL_Sensitivity word in a text, reloading the word list on each call and replacing
 * the words in table order.
 */
using System.Data;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 敏感词过滤: ZL_Sensitivity中的词替换成等长的*
    /// </summary>
    public class B_Sensitivity
    {
        public string ProcessSen(string text)
        {
            foreach (DataRow dr in SqlHelper.ExecuteTable(CommandType.Text, "select keyname from ZL_Sensitivity").Rows)
            {
                string word = dr["keyname"].ToString();
                // string.Replace throws on an empty search string, so blank entries are skipped.
                if (word != "")
                {
                    text = text.Replace(word, new string('*', word.Length));
                }
            }
            return text;
        }
    }
}
