/*
 * Tests the bulk import report view by rendering its precompiled page class directly over a real
 * HttpContext whose session is filled per test, then matching the returned HTML. One test checks
 * that counts appear in strong tags beside the EnglishBO phrases and that saved numbers and
 * duplicate entries come out HTML-encoded; the other checks that null or empty counts drop the
 * count lines, strong tags and saved lines, leaving the headings empty.
 */
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Web.SessionState;
using System.Web.WebPages;
using SMS.BO;
using Xunit;

namespace SMS.Tests
{
    public class GetReportTests
    {
        // Renders the report page as MVC's RazorView does, over a real HttpContext whose session
        // holds the given entries.
        static string Render(IDictionary<string, object> entries)
        {
            // The session container below wraps this collection, so the entries set here, null
            // values included, are what the page finds in the session.
            var items = new SessionStateItemCollection();
            foreach (var entry in entries)
                items[entry.Key] = entry.Value;

            var output = new StringWriter();
            // The response output of this worker request is not what the test reads back; the page
            // writes to writer instead.
            var context = new HttpContext(new SimpleWorkerRequest("/", Directory.GetCurrentDirectory(),
                "ExportImportInformation/GetReport", "", output));
            // Attaching the container is what makes the context's session non-null for the page.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("test", items,
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            var httpContext = new HttpContextWrapper(context);

            var writer = new StringWriter();
            var page = new ASP._Page_Views_ExportImportInformation_GetReport_cshtml();
            var viewData = new ViewDataDictionary<object>();
            // ViewContext and ViewData are set before InitHelpers, which builds the page's Html,
            // Ajax and Url helpers from the ViewContext.
            page.ViewContext = new ViewContext { HttpContext = httpContext, ViewData = viewData, Writer = writer };
            page.ViewData = viewData;
            page.InitHelpers();
            // Runs the page into writer, whose text the method returns.
            page.ExecutePageHierarchy(new WebPageContext(httpContext, null, null), writer, null);
            return writer.ToString();
        }

        [Fact]
        public void ReportShowsCountsSavedNumbersAndEncodedDuplicates()
        {
            // Markup inside the list items lets the test check that the page encodes them rather
            // than emitting raw tags.
            string html = Render(new Dictionary<string, object>
            {
                ["total_record"] = "5",
                ["successfull_insertion"] = "3",
                ["unsuccess_insert"] = "2",
                ["successfull_insertion_list"] = new List<string> { "101", "102", "<b>103</b>" },
                ["duplicate_record"] = new List<string> { "Gr No 7", "<script>x</script>" },
            });

            Assert.Contains(EnglishBO.total_records, html);
            // Whitespace may surround the number inside the strong tag, but exactly one space must
            // follow it before the phrase.
            Assert.Matches(@"<strong>\s*5\s*</strong>", html);
            Assert.Matches(@"<strong>\s*3\s*</strong> " + EnglishBO.successfully_inserted, html);
            Assert.Matches(@"<strong>\s*2\s*</strong> " + EnglishBO.unsuccessfully_inserted, html);
            // The saved numbers must appear in list order, each as its own line ending in a br
            // tag.
            Assert.Contains("Gr No 101 Details saved Successfully <br/>Gr No 102 Details saved Successfully <br/>"
                + "Gr No &lt;b&gt;103&lt;/b&gt; Details saved Successfully <br/>", html);
            Assert.Contains("Gr No 7<br/>&lt;script&gt;x&lt;/script&gt;<br/>", html);
            // No raw tag from the input may appear anywhere in the page.
            Assert.DoesNotContain("<b>103", html);
            Assert.DoesNotContain("<script>", html);
        }

        [Fact]
        public void EmptyCountsAndMissingEntriesAddNothing()
        {
            // Counts that are missing, as after the session expired, and counts stored as "" are all left out.
            foreach (string count in new[] { null, "" })
            {
                string html = Render(new Dictionary<string, object>
                {
                    ["total_record"] = count,
                    ["successfull_insertion"] = count,
                    ["unsuccess_insert"] = count,
                });

                Assert.DoesNotContain(EnglishBO.total_records, html);
                Assert.DoesNotContain(EnglishBO.successfully_inserted, html);
                Assert.DoesNotContain(EnglishBO.unsuccessfully_inserted, html);
                Assert.DoesNotContain("<strong>", html);
                Assert.DoesNotContain("Details saved", html);
                // The first empty heading is followed by the closing tags of its column and then
                // the second column.
                Assert.Matches(@"<h6 style=""margin-left:12px;"">  </h6>\s*</div>\s*</div>\s*</div>\s*<div class=""col-md-6"">", html);
                Assert.Matches(@"<h6 style=""margin-left:12px;"">  </h6>\s*</div>\s*</div>\s*</div>\s*</div>", html);
            }
        }
    }
}
