// Stand-in for the Boo language runtime: the converted scripts import this namespace and use nothing in it.
namespace Boo.Lang.Runtime {
}
