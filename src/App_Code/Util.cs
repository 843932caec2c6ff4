/*
 * Gives the absolute Uploads folder path under the application root, slash-terminated.
 */
using System.Web;

public static class Util
{
    public static string GetFileUploadPath()
    {
        return HttpRuntime.AppDomainAppPath + "Uploads/";
    }
}
