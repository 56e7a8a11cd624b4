// Stand-in for the maker's XML helper library Normero.XML, of which nothing survives: PhotoFinale's
// MainForm.DragDrop.cs imports the namespace but uses none of its types. A namespace only exists in an
// assembly through a type, so it holds one empty internal marker.
namespace Normero.XML
{
	internal static class NamespaceMarker
	{
	}
}
