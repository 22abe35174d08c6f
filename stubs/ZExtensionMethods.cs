// Stand-in for the Z.ExtensionMethods library (not served here): the project imports its namespace
// and uses nothing in it.
namespace Z.ExtensionMethods
{
}
