namespace JsEditor
{
    /// <summary>
    /// One entry of RecentFiles: the path of a recently opened file.
    /// </summary>
    public class RecentFile
    {
        public string Path { get; set; }
    }
}
