internal sealed class PlaceholderMarker
{

} // end of class PlaceholderMarker
