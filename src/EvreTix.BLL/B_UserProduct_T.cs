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
        /// 保存标准商品及其公共信息(ItemID为商品ID), 返回新商品的ID
        /// </summary>
        public int Add(DataTable fields, M_UserProduct product, M_CommonData common)
        {
            Insert("ZL_UserProduct", product);
            int id = DataConverter.CLng(SqlHelper.ExecuteScalar(CommandType.Text, "select max(ID) from ZL_UserProduct"));
            Insert("ZL_CommonModel", common, new SqlParameter("ItemID", (object)id));
            return id;
        }

        private static void Insert(string table, object model, params SqlParameter[] extra)
        {
            List<SqlParameter> ps = new List<SqlParameter>(extra);
            foreach (PropertyInfo p in model.GetType().GetProperties())
            {
                if (p.Name != "ID")
                {
                    ps.Add(new SqlParameter(p.Name, p.GetValue(model)));
                }
            }
            string cols = string.Join(",", ps.ConvertAll(p => p.ParameterName));
            SqlHelper.ExecuteNonQuery(CommandType.Text, "insert into " + table + " (" + cols + ") values (@" + cols.Replace(",", ",@") + ")", ps.ToArray());
        }
    }
}
