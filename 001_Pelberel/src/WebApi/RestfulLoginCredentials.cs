namespace Pelberel.WebApi
{
    public static class RestfulLoginCredentials
    {
        /// <summary>
        /// The base address of the web API; it ends with "/" because callers append "api/…".
        /// </summary>
        public static string URL { get; set; } = "http://localhost:5080/";
    }
}
