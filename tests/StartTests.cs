/*
 * Checks that the report URL reaches the precompiled view: it runs the application's startup route
 * registration, resolves a fake request against the global route table, calls the controller
 * action, and checks that the build's marker file ties the conventional view path to the generated
 * page class.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Xml.Linq;
using SMS.Controllers;
using Xunit;

namespace SMS.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Exposes the protected startup method so it can run without an ASP.NET host.
        /// </summary>
        class Application : MvcApplication
        {
            public void Start() => Application_Start();
        }

        /// <summary>
        /// Only the two members that route matching reads are overridden.
        /// </summary>
        class Request : HttpRequestBase
        {
            public override string AppRelativeCurrentExecutionFilePath => "~/ExportImportInformation/GetReport";
            public override string PathInfo => "";
        }

        class Context : HttpContextBase
        {
            public override HttpRequestBase Request { get; } = new Request();
        }

        [Fact]
        public void ReportUrlReachesThePrecompiledReportView()
        {
            new Application().Start();
            RouteData route = RouteTable.Routes.GetRouteData(new Context());
            Assert.Equal("ExportImportInformation", route.Values["controller"]);
            Assert.Equal("GetReport", route.Values["action"]);

            var result = Assert.IsType<ViewResult>(new ExportImportInformationController().GetReport());
            // An empty view name makes MVC look up the view by the action name, GetReport.
            Assert.True(string.IsNullOrEmpty(result.ViewName));

            // The host's view engine takes the view's class for ~/Views/{controller}/{action}.cshtml from
            // the marker that the build puts beside SMS.dll.
            XElement marker = XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GetReport.cshtml.compiled"));
            Assert.Equal("/Views/ExportImportInformation/GetReport.cshtml", (string)marker.Attribute("virtualPath"));
            Assert.Equal(typeof(ASP._Page_Views_ExportImportInformation_GetReport_cshtml),
                Type.GetType((string)marker.Attribute("type") + ", " + (string)marker.Attribute("assembly")));
        }
    }
}
