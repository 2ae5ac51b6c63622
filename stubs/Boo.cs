// Stand-in for the Boo runtime (Boo.Lang): the scripts name RuntimeServices in a using alias and call nothing of it.
namespace Boo.Lang.Runtime {
	public class RuntimeServices {
	}
}
