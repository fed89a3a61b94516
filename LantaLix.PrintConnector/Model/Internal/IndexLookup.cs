/*
 * Shares one assembly-wide static map from string keys to integer values.
 */
using System.Collections.Generic;

namespace LantaLix.PrintConnector.Model.Internal
{
	internal class IndexLookup
	{
		internal static Dictionary<string, int> Entries;
	}
}
