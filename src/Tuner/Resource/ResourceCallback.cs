namespace Tuner.Resource {
    public enum E_Resource_ErrorCode {
        E_Resource_ErrorCode_NO_ERROR = 0,
        /// <summary>
        /// The file could not be read (missing, unreadable, or not in the form its type expects).
        /// </summary>
        E_Resource_ErrorCode_LOAD_FAILED = 1,
        /// <summary>
        /// The request named a resource type TResAdapter does not know.
        /// </summary>
        E_Resource_ErrorCode_UNKNOWN_TYPE = 2,
    }

    /// <summary>
    /// Called once per request. value is the resource's value and message empty when result is
    /// E_Resource_ErrorCode_NO_ERROR; otherwise value is null and message says what failed. obj is
    /// the object given with the request.
    /// </summary>
    public delegate void ResourceCallback(string url, object value, E_Resource_ErrorCode result, string message, object obj);

    /// <summary>
    /// Called once, when every request of a group has been processed; progress tells how many
    /// there were and how many failed.
    /// </summary>
    public delegate void ResourceGroupCallback(GroupProgress progress);
}
