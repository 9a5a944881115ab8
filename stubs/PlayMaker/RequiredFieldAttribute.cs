// Stand-in for PlayMaker's RequiredFieldAttribute: marks a field an action needs.
using System;

namespace HutongGames.PlayMaker
{
	[AttributeUsage(AttributeTargets.Field)]
	public class RequiredFieldAttribute : Attribute
	{
	}
}
