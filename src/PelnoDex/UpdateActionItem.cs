using System;

using DRADAVAN;

namespace PelnoDex
{
	/// <summary>
	/// Pairs an update action with the text placed between the A and B values when they are
	/// combined.
	/// </summary>
	class UpdateActionItem
	{
		public UpdateAction Action;           // Type of action
		public string Separator;              // Separator between A and B values

		public UpdateActionItem(UpdateAction theAction = UpdateAction.FILL, string theSeparator = "")
		{
			Action = theAction;
			Separator = theSeparator;
		}
	}
}
