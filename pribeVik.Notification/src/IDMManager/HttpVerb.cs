namespace pribeVik.IDMManager.Helper
{
    /// <summary>
    /// HTTP method of a RestClient request.
    /// </summary>
    public enum HttpVerb
    {
        GET,
        POST,
        PUT,
        DELETE
    }
}
