// Stand-in for Beebyte.Obfuscator's attributes (they only steer the obfuscator at build time).
namespace Beebyte.Obfuscator
{
	public sealed class SkipAttribute : System.Attribute { }
}
