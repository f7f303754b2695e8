/*
 * Publishes a standard product into three tables in order: the ZL_UserProduct row, its
 * ZL_CommonModel row, and a row in the model table named by common.TableName. Values turns a
 * model's public properties into parameters named after them. Insert then uses those names as
 * column names, so property names must match the table columns.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using EvreTix.Common;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 发布标准商品
    /// </summary>
    public class B_UserProduct_T
    {
        /// <summary>
        /// 保存标准商品、其公共信息(ItemID为商品ID)及模型字段(存入模型表, ID为商品ID), 返回新商品的ID
        /// </summary>
        public int Add(DataTable fields, M_UserProduct product, M_CommonData common)
        {
            Insert("ZL_UserProduct", Values(product));
            // Reads back the highest ID, taken here as the row just inserted; this value links the
            // other two rows.
            int id = DataConverter.CLng(SqlHelper.ExecuteScalar(CommandType.Text, "select max(ID) from ZL_UserProduct"));
            List<SqlParameter> ps = Values(common);
            ps.Add(new SqlParameter("ItemID", id));
            Insert("ZL_CommonModel", ps);
            // The model-table row reuses the product ID as its ID, followed by one column per
            // field row, named by FieldName and set to FieldValue.
            ps = new List<SqlParameter> { new SqlParameter("ID", id) };
            foreach (DataRow dr in fields.Rows)
            {
                ps.Add(new SqlParameter(dr["FieldName"].ToString(), dr["FieldValue"]));
            }
            Insert(common.TableName, ps);
            return id;
        }

        private static List<SqlParameter> Values(object model)
        {
            List<SqlParameter> ps = new List<SqlParameter>();
            foreach (PropertyInfo p in model.GetType().GetProperties())
            {
                // Any property named ID is skipped, so no ID column is written from the model.
                if (p.Name != "ID")
                {
                    ps.Add(new SqlParameter(p.Name, p.GetValue(model)));
                }
            }
            return ps;
        }

        private static void Insert(string table, List<SqlParameter> ps)
        {
            string cols = string.Join(",", ps.ConvertAll(p => p.ParameterName));
            SqlHelper.ExecuteNonQuery(CommandType.Text, "insert into " + table + " (" + cols + ") values (@" + cols.Replace(",", ",@") + ")", ps.ToArray());
        }
    }
}
