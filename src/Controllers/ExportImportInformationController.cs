using System.Web.Mvc;

namespace SMS.Controllers
{
    public class ExportImportInformationController : Controller
    {
        /// <summary>
        /// The report of the last bulk import, from the session entries that the import step left.
        /// </summary>
        public ActionResult GetReport()
        {
            return View();
        }
    }
}
