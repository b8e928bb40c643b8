// Stand-in for the obfuscator's attribute namespace Obfuscator ([Obfuscation(Exclude = true)]).
using System;

namespace Obfuscator
{
    [AttributeUsage(AttributeTargets.All)]
    public class ObfuscationAttribute : Attribute
    {
        public bool Exclude { get; set; }
    }
}
