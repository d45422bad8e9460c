namespace SMS.BO
{
    /// <summary>
    /// English words of the bulk import report, read by the GetReport view.
    /// </summary>
    public class EnglishBO
    {
        public static string total_records = "Total Records :";
        public static string successfully_inserted = "Records Successfully Inserted";
        public static string unsuccessfully_inserted = "Records Not Inserted";
    }
}
