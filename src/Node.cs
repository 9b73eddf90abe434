namespace DICommon
{
    /// <summary>
    /// A node of a metadata file: its path, the query that selects it and its text.
    /// </summary>
    public class Node
    {
        public string Path { get; set; }
        public string Query { get; set; }
        public string Text { get; set; }
    }
}
