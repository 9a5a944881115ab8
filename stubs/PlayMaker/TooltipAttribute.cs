// Stand-in for PlayMaker's TooltipAttribute: the help text of an action or field.
using System;

namespace HutongGames.PlayMaker
{
	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string text)
		{
		}
	}
}
