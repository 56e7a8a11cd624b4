// Formatter.cs imports this namespace and uses nothing from it.
namespace PfLib.Img2
{
}
