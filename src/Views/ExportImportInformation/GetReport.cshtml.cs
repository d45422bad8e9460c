/*
 * Renders an HTML report of an import run from values that earlier code left in the session. Two
 * string lists, the duplicate records and the saved record identifiers, are first folded into HTML
 * fragments. Three counts, the records read, saved and rejected, are written as the markup is
 * emitted. The layout is a green panel for the saved records and a red panel for the rejected
 * ones. The two fragments must be complete before the panels are written, because each is output
 * in one piece near the end of its panel.
 */
using System.Collections.Generic;
using System.Web.Mvc;

namespace ASP
{
    /// <summary>
    /// Razor page class with an object model; all its output comes from Execute, where WriteLiteral
    /// emits markup as is and Write HTML-encodes its argument.
    /// </summary>
    public class _Page_Views_ExportImportInformation_GetReport_cshtml : WebViewPage<object>
    {
        public _Page_Views_ExportImportInformation_GetReport_cshtml()
        {
        }

        /// <summary>
        /// Reads every session entry here on each request and writes the whole report in one
        /// top-to-bottom pass; nothing is cached between calls.
        /// </summary>
        public override void Execute()
        {
            // Both fragments start empty, so a missing session list leaves its panel body blank
            // instead of failing.
            string duplicateLines = "";
            string savedLines = "";

            // Opens the outer panel and the first row; the matching closing tags are written at
            // the very end of the method.
            WriteLiteral("\r\n\r\n<div class=\"col-md-12 ui-sortable\">\r\n"
                + "    <div class=\"panel panel-inverse\">\r\n"
                + "        <div class=\"panel-heading\">\r\n"
                + "            <h4 class=\"panel-title\"><b>Report </b></h4>\r\n"
                + "        </div>\r\n"
                + "        <div class=\"panel-body\" style=\"min-height:200px;\">\r\n"
                + "            <!--main content start-->\r\n"
                + "            <section id=\"main-content\">\r\n"
                + "                <section class=\"wrapper\">\r\n"
                + "                    <!-- page start-->\r\n"
                + "                    <div class=\"row\">\r\n"
                + "                        <div class=\"col-lg-12 ui-sortable\">\r\n"
                + "                            <section class=\"panel\">\r\n\r\n"
                + "                                <div class=\"panel-body\">\r\n"
                + "                                    <div class=\"row\">\r\n");

            // The entry must hold a List<string>; any other non-null type makes the cast throw
            // InvalidCastException.
            if (Session["duplicate_record"] != null)
            {
                List<string> duplicates = (List<string>)Session["duplicate_record"];
                for (int i = 0; i < duplicates.Count; i++)
                {
                    // Each entry is encoded before "<br/>" is appended, because the fragment is
                    // later written with Html.Raw. For example, ["a<b", "c"] gives
                    // "a&lt;b<br/>c<br/>".
                    duplicateLines = duplicateLines + Html.Encode(duplicates[i].ToString()) + "<br/>";
                }
            }

            WriteLiteral("\r\n\r\n");

            // Same pattern as the duplicate list; absent entry means no saved lines are shown.
            if (Session["successfull_insertion_list"] != null)
            {
                List<string> saved = (List<string>)Session["successfull_insertion_list"];
                for (int i = 0; i < saved.Count; i++)
                {
                    // Wraps each encoded identifier in fixed text. For example, ["12", "15"] gives
                    // "Gr No 12 Details saved Successfully <br/>Gr No 15 Details saved
                    // Successfully <br/>".
                    savedLines = savedLines + "Gr No " + Html.Encode(saved[i].ToString()) + " Details saved Successfully <br/>";
                }
            }

            // Closes the first row and opens the green panel whose inner column takes the counts
            // below.
            WriteLiteral("\r\n\r\n                                        "
                + "\r\n\r\n\r\n\r\n\r\n                                    </div>\r\n\r\n"
                + "                                    <div class=\"row\">\r\n"
                + "                                        <div class=\"col-md-6\">\r\n"
                + "                                            <div class=\"col-md-12\" style=\"height: 300px; width:95%; margin-right:2%; overflow-y: auto; overflow-x: auto; padding:10px; background-color: #baffcf; border-radius:10px;\">\r\n"
                + "                                                <div> <h4 style=\"padding-left:10px;\"> Following Records are Successfully Inserted: </h4></div>\r\n\r\n"
                + "                                                <div class=\"col-lg-12\">\r\n\r\n");

            // The count is shown only when its session entry is present and its text is not empty.
            // Write below HTML-encodes it, unlike the Html.Raw output used for the lists.
            if (Session["total_record"] != null && Session["total_record"].ToString() != "")
            {
                WriteLiteral("                                                        <span style=\"color:green; font-size:14px;\">\r\n");
                WriteLiteral("                                                            ");
                // The label text is written through Write, so it is HTML-encoded, and it precedes
                // the bold total.
                Write(SMS.BO.EnglishBO.total_records);
                WriteLiteral("\r\n                                                            <strong>\r\n");
                WriteLiteral("                                                                ");
                Write(Session["total_record"].ToString());
                WriteLiteral("\r\n                                                            </strong>\r\n"
                    + "                                                        </span>\r\n");
                WriteLiteral("                                                        <br />\r\n");
            }

            WriteLiteral("\r\n");

            // The count of saved records is shown in the green panel next to the total read, and
            // only when its session entry is present and its text is not empty.
            if (Session["successfull_insertion"] != null && Session["successfull_insertion"].ToString() != "")
            {
                WriteLiteral("                                                        <span style=\"color:green; font-size:14px;\">\r\n"
                    + "                                                            <strong>\r\n");
                WriteLiteral("                                                                ");
                // The saved count is HTML-encoded by Write and is placed before its label, the
                // reverse of the total line above.
                Write(Session["successfull_insertion"].ToString());
                WriteLiteral("\r\n                                                            </strong> ");
                Write(SMS.BO.EnglishBO.successfully_inserted);
                WriteLiteral("\r\n                                                        </span>\r\n");
                WriteLiteral("                                                        <br />\r\n");
            }

            // Closes the count column and opens the h6 that receives the saved-record fragment.
            WriteLiteral("\r\n                                                </div>\r\n"
                + "                                                <br />\r\n"
                + "                                                <div class=\"form-group\" style=\"font-size:12px; \">\r\n"
                + "                                                    <br />\r\n"
                + "                                                    <h6 style=\"margin-left:12px;\"> ");
            // Html.Raw keeps the "<br/>" separators as real line breaks; the record text inside
            // them was already encoded when the fragment was built.
            Write(Html.Raw(savedLines));
            // Ends the green panel and opens the red panel, including the red span that wraps the
            // rejected count.
            WriteLiteral(" </h6>\r\n                                                </div>\r\n\r\n"
                + "                                            </div>\r\n"
                + "                                        </div>\r\n"
                + "                                        <div class=\"col-md-6\">\r\n"
                + "                                            <div style=\"height: 300px; width:95%; margin-left:2%; overflow-y: auto; overflow-x: auto; padding:10px; background-color: #f6cfcf; border-radius:10px;\">\r\n\r\n\r\n"
                + "                                                <div> <h4 style=\"padding-left:10px;\">  Following Records are Not Inserted Because of : </h4></div>\r\n\r\n\r\n"
                + "                                                <div class=\"col-md-12\">\r\n"
                + "                                                    <span style=\"color:red; font-size:14px; margin-left:-1px;\">\r\n\r\n");

            // Like the two counts of the green panel, the rejected count is written only when its
            // session entry is present and its text is not empty.
            if (Session["unsuccess_insert"] != null && Session["unsuccess_insert"].ToString() != "")
            {
                WriteLiteral("                                                            <span style=\"color:red; font-size:14px;\">\r\n"
                    + "                                                                <strong>\r\n");
                WriteLiteral("                                                                    ");
                // Encoded by Write like the other counts, then followed by its label.
                Write(Session["unsuccess_insert"].ToString());
                WriteLiteral("\r\n                                                                </strong> ");
                Write(SMS.BO.EnglishBO.unsuccessfully_inserted);
                WriteLiteral("\r\n                                                            </span>\r\n");
                WriteLiteral("                                                                <br />\r\n");
            }

            // Closes the outer red span opened with the panel heading, then opens the h6 for the
            // duplicate fragment.
            WriteLiteral("                                                    </span>\r\n\r\n"
                + "                                                </div>\r\n"
                + "                                                <br />\r\n"
                + "                                                <div class=\"form-group\" style=\"font-size:12px;\">\r\n"
                + "                                                    <h6 style=\"margin-left:12px;\"> ");
            // Writes the duplicate lines raw for the same reason as the saved lines; an absent
            // list yields an empty h6.
            Write(Html.Raw(duplicateLines));
            // Closes the red panel, then every container opened at the start of the method,
            // innermost first, so the report ends with balanced markup.
            WriteLiteral(" </h6>\r\n                                                </div>\r\n"
                + "                                            </div>\r\n"
                + "                                        </div>\r\n"
                + "                                    </div>\r\n"
                + "                                </div>\r\n\r\n\r\n\r\n                                "
                + "\r\n\r\n                                "
                + "\r\n\r\n\r\n\r\n                            </section>\r\n"
                + "                        </div>\r\n"
                + "                    </div>\r\n"
                + "                </section>\r\n"
                + "            </section>\r\n"
                + "        </div>\r\n"
                + "    </div>\r\n"
                + "</div>\r\n");
        }
    }
}
