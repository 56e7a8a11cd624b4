/*
 * Names the undo command; the undo history itself is kept by CommandStack.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace PhotoFinaleCore
{
	public class UndoCommand : BaseCommand
	{
		public UndoCommand()
		{
			Name = "Undo";
			DisplayName = "Undo";
			MenuName = "&Undo";
			SetViewerAvailability();
		}
	}
}
