using System.Collections.Generic;
using Crestron.SimplSharp;
using Newtonsoft.Json;

namespace obvoBex
{
	internal sealed class CodeLookup
    {
        /// <summary>
        /// No initializer, so this stays null until assigned; check before use.
        /// </summary>
        internal static Dictionary<string, int> Codes;
        
    }
    
}
