internal sealed class QueuedFile
{
    public string FilePath;
    public int SourceIndex;
    public int TargetIndex;

    public QueuedFile(string path, int source, int target)
    {
        FilePath = path;
        SourceIndex = source;
        TargetIndex = target;
    }
} // end of class QueuedFile
