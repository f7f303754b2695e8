/*
 * Loads and saves delivery methods in ZL_Deliver. The Columns list drives both the insert and the
 * update statement, and GetParameters supplies one parameter per column plus id, so the two must
 * name the same fields. Before a save, GetParameters zeroes the fields the chosen charging type
 * does not use. As a result a saved row keeps only the fixed fee for type 3, or only the weight
 * table for type 2.
 */
using System.Data;
using System.Data.SqlClient;
using EvreTix.Common;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 送货方式: 计费方式1免费, 2按重量, 3固定运费
    /// </summary>
    public class B_Delivier
    {
        /// <summary>
        /// Comma-separated with no spaces; Add and Update build parameter names by prefixing each
        /// column with @, so every entry must also be a parameter name in GetParameters.
        /// </summary>
        private const string Columns = "deliname,deliinfo,delitype,shuilv,istype,selectto,isuse,citymoney,citykg,bigcitykg,bigcitymoney,maxcity,outmoney,outkg,bigoutkg,bigoutmoney,maxout,city";

        /// <summary>
        /// Returns a model with default values when no row has this id.
        /// </summary>
        public M_Delivier GetDelivierByid(int id)
        {
            M_Delivier model = new M_Delivier();
            DataTable dt = SqlHelper.ExecuteTable(CommandType.Text, "select * from ZL_Deliver where id=@id", new SqlParameter("id", id));
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                model.id = DataConverter.CLng(dr["id"]);
                model.deliname = dr["deliname"].ToString();
                model.deliinfo = dr["deliinfo"].ToString();
                model.delitype = DataConverter.CDouble(dr["delitype"]);
                model.shuilv = DataConverter.CDouble(dr["shuilv"]);
                model.istype = DataConverter.CLng(dr["istype"]);
                model.selectto = DataConverter.CLng(dr["selectto"]);
                model.isuse = DataConverter.CLng(dr["isuse"]);
                model.citymoney = DataConverter.CDouble(dr["citymoney"]);
                model.citykg = DataConverter.CFloat(dr["citykg"]);
                model.bigcitykg = DataConverter.CFloat(dr["bigcitykg"]);
                model.bigcitymoney = DataConverter.CDouble(dr["bigcitymoney"]);
                model.maxcity = DataConverter.CDouble(dr["maxcity"]);
                model.outmoney = DataConverter.CDouble(dr["outmoney"]);
                model.outkg = DataConverter.CFloat(dr["outkg"]);
                model.bigoutkg = DataConverter.CFloat(dr["bigoutkg"]);
                model.bigoutmoney = DataConverter.CDouble(dr["bigoutmoney"]);
                model.maxout = DataConverter.CDouble(dr["maxout"]);
                model.city = dr["city"].ToString();
            }
            return model;
        }

        /// <summary>
        /// 只保存该计费方式的字段, 其余字段为默认值
        /// </summary>
        private SqlParameter[] GetParameters(M_Delivier model, int type)
        {
            // Example: type 3 keeps model.delitype and writes 0 and an empty city to all weight
            // fields, while type 1 writes 0 to both groups. istype always comes from the type
            // argument, not from model.istype.
            bool weight = type == 2;
            return new SqlParameter[]
            {
                new SqlParameter("id", model.id),
                new SqlParameter("deliname", model.deliname),
                new SqlParameter("deliinfo", model.deliinfo),
                new SqlParameter("delitype", type == 3 ? model.delitype : 0.0),
                new SqlParameter("shuilv", model.shuilv),
                new SqlParameter("istype", type),
                new SqlParameter("selectto", model.selectto),
                new SqlParameter("isuse", model.isuse),
                new SqlParameter("citymoney", weight ? model.citymoney : 0.0),
                new SqlParameter("citykg", weight ? model.citykg : 0f),
                new SqlParameter("bigcitykg", weight ? model.bigcitykg : 0f),
                new SqlParameter("bigcitymoney", weight ? model.bigcitymoney : 0.0),
                new SqlParameter("maxcity", weight ? model.maxcity : 0.0),
                new SqlParameter("outmoney", weight ? model.outmoney : 0.0),
                new SqlParameter("outkg", weight ? model.outkg : 0f),
                new SqlParameter("bigoutkg", weight ? model.bigoutkg : 0f),
                new SqlParameter("bigoutmoney", weight ? model.bigoutmoney : 0.0),
                new SqlParameter("maxout", weight ? model.maxout : 0.0),
                new SqlParameter("city", weight ? model.city : "")
            };
        }

        public bool Add(M_Delivier model, int type)
        {
            // Turns "deliname,deliinfo,..." into "@deliname,@deliinfo,..."; the id parameter is
            // supplied too but goes unused here because id is not in Columns.
            string sql = "insert into ZL_Deliver (" + Columns + ") values (@" + Columns.Replace(",", ",@") + ")";
            return SqlHelper.ExecuteNonQuery(CommandType.Text, sql, GetParameters(model, type)) > 0;
        }

        public bool Update(M_Delivier model, int type)
        {
            // Builds "deliname=@deliname,deliinfo=@deliinfo,..." from Columns and rewrites every
            // column of the row matching model.id, so fields zeroed by GetParameters are also
            // cleared in the stored row.
            string sql = "update ZL_Deliver set " + string.Join(",", System.Array.ConvertAll(Columns.Split(','), c => c + "=@" + c)) + " where id=@id";
            return SqlHelper.ExecuteNonQuery(CommandType.Text, sql, GetParameters(model, type)) > 0;
        }
    }
}
