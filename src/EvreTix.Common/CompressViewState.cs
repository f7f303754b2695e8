/*
 * A page base class that stores view state gzip-compressed in a hidden __VSTATE field in place of
 * the standard field. Saving serializes the state with LosFormatter and then compresses it.
 * Loading reverses the same steps in the opposite order.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Web.UI;

namespace EvreTix.Common
{
    /// <summary>
    /// 视图状态以GZip压缩后保存在隐藏字段__VSTATE中的页面
    /// </summary>
    public class CompressViewState : Page
    {
        protected override void SavePageStateToPersistenceMedium(object state)
        {
            StringWriter writer = new StringWriter();
            new LosFormatter().Serialize(writer, state);
            // LosFormatter writes base64 text, so that text is decoded to raw bytes before
            // compressing.
            byte[] bytes = Convert.FromBase64String(writer.ToString());
            MemoryStream output = new MemoryStream();
            using (GZipStream zip = new GZipStream(output, CompressionMode.Compress))
            {
                zip.Write(bytes, 0, bytes.Length);
            }
            // ToArray runs after the using block so the disposed GZipStream has flushed its final
            // block; MemoryStream still allows ToArray once closed.
            ClientScript.RegisterHiddenField("__VSTATE", Convert.ToBase64String(output.ToArray()));
        }

        protected override object LoadPageStateFromPersistenceMedium()
        {
            MemoryStream output = new MemoryStream();
            // A post without __VSTATE gives null here, and Convert.FromBase64String then throws.
            using (GZipStream zip = new GZipStream(new MemoryStream(Convert.FromBase64String(Request.Form["__VSTATE"])), CompressionMode.Decompress))
            {
                zip.CopyTo(output);
            }
            return new LosFormatter().Deserialize(Convert.ToBase64String(output.ToArray()));
        }
    }
}
