using System;
using System.Text;

namespace ZALNETRO.MOSS.CustomTasks
{
    /// <summary>
    /// Offers common code for this project
    /// </summary>
    public class Common
    {
        /// <summary>
        /// Goes through the given exception and unwinds all inner exceptions
        /// </summary>
        public static string UnwindException(Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            // The outermost message comes first, then each inner message in nesting order, one per
            // line, so the deepest cause ends the text.
            sb.Append(ex.Message + "\n");
            //unwind any inner exceptions
            while (ex.InnerException != null)
            {
                ex = ex.InnerException;
                sb.Append(ex.Message + "\n");
            }
            //return the sb result
            return sb.ToString();
        }
    }
}
