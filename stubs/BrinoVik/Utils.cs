// Stand-in for BrinoVik.Utils, a namespace of the maker's control library of which nothing
// survives: PhotoFinaleCore's ThumbPanel.cs imports it but uses none of its types. A namespace only exists in
// an assembly through a type, so it holds one empty internal marker; compiled into BrinoVik.
namespace BrinoVik.Utils
{
	internal static class NamespaceMarker
	{
	}
}
