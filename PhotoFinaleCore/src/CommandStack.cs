/*
 * Keeps one process-wide undo history and one redo history of Command objects in static stacks,
 * and tracks whether the photo has unsaved changes. Commands push themselves through Add when they
 * run. Undo and Redo move the top command between the two stacks and ask it for the image to show.
 * Add discards the redo history and trims the undo history to the configured depth. Commands
 * dropped by Clear, Add, Trim or RemoveLastCommand are disposed.
 */
using System;
using System.Collections;

using LowLib;

namespace PhotoFinaleCore
{
	public class CommandStack
	{
		public static bool UndoEnabled = false;

		private static Stack undoStack = new Stack();
		private static Stack redoStack = new Stack();

		/// <summary>
		/// Disposes every command in both histories and resets both dirty flags, so afterwards
		/// Dirty is false and nothing can be undone or redone.
		/// </summary>
		public static void Clear()
		{
			while (undoStack.Count > 0)
			{
				Command command = (Command)undoStack.Pop();
				command.Dispose();
			}
			while (redoStack.Count > 0)
			{
				Command command = (Command)redoStack.Pop();
				command.Dispose();
			}
			
			ClearDirtyState();		
		}

		private static bool dirty = false;
		/// <summary>
		/// Set only by Trim when it disposes a command that requires a save. That change can no
		/// longer be undone, so Dirty stays true even after every remaining command is undone.
		/// </summary>
		private static bool permanentDirty = false;

		public static bool Dirty 
		{
			get	{ return dirty | permanentDirty; }
		}

		public static void ClearDirtyState()
		{
			dirty = false;
			permanentDirty = false;
		}

		public static int UndoLevelsAvailable
		{
			get { return undoStack.Count; }
		}
		public static int RedoLevelsAvailable
		{
			get { return redoStack.Count; }
		}

		/// <summary>
		/// Stack.Peek throws InvalidOperationException on an empty stack, so check
		/// UndoLevelsAvailable first.
		/// </summary>
		public static Command UndoCommandInfo
		{
			get 
			{ 
				Command command = (Command)undoStack.Peek();
				return command; 
			}
		}
		public static Command RedoCommandInfo
		{
			get 
			{ 
				Command command = (Command)redoStack.Peek();
				return command; 
			}
		}

		/// <summary>
		/// A new command invalidates the redo history, so those commands are disposed before this
		/// one is pushed.
		/// </summary>
		public static Command Add(Command command)
		{
			while (redoStack.Count > 0)
			{
				Command redoCommand = (Command)redoStack.Pop();
				redoCommand.Dispose();
			}
			if (command.RequiresSave) dirty = true;
			undoStack.Push(command);
			int max;
			MultiUndoRedoCommand multiUndoRedo = new MultiUndoRedoCommand();
			// Without the multi-level feature, Trim keeps only the newest command.
			if (!multiUndoRedo.IsAvailable(false))
			{
				max = 1;
			}
			else
			{
				// The setting is stored boxed as a decimal, and unboxing must name that exact type
				// before converting to int.
				max = (int)(decimal)Config.GetValue("Undo Levels");
			}
			Trim(undoStack, max);
			return command;
		}

		public static PhotoImage Undo(PhotoImage modifiedImage)
		{
			if (undoStack.Count == 0)
			{
				throw new ArgumentOutOfRangeException("Please report error 4140 to support@vendor.example");
			}

			Command command = (Command)undoStack.Pop();
			PhotoImage undoImage = command.GetUndoImage(modifiedImage);
			redoStack.Push(command);

			// dirty is recomputed from the commands still undoable, so undoing past every
			// save-requiring command clears it; permanentDirty is left as it is.
			bool foundCommandRequiresSave = false;
			foreach (Command c in undoStack)
			{
				if (c.RequiresSave)
				{
					foundCommandRequiresSave = true;
				}
			}
			dirty = foundCommandRequiresSave;

			return undoImage;
		}

		public static PhotoImage Redo(PhotoImage unmodifiedImage)
		{
			if (redoStack.Count == 0)
			{
				throw new ArgumentOutOfRangeException();
			}

			Command command = (Command)redoStack.Pop();
			PhotoImage redoImage = command.GetRedoImage(unmodifiedImage);
			// Add would dispose the whole redo stack, so the remaining redo commands are set aside
			// and restored even if Add throws. Add still pushes the command back, trims and sets
			// dirty.
			Stack pendingRedo = redoStack;
			redoStack = new Stack();
			try
			{
				Add(command);
			}
			finally
			{
				redoStack = pendingRedo;
			}
			return redoImage;
		}

		/// <summary>
		/// Drops the newest command without producing an undo image and disposes it; the redo stack
		/// and dirty flags are unchanged.
		/// </summary>
		public static void RemoveLastCommand()
		{
			if (undoStack.Count == 0)
			{
				throw new ArgumentOutOfRangeException();
			}

			Command command = (Command)undoStack.Pop();
			command.Dispose();
		}

		/// <summary>
		/// Keeps the newest maxItemsAllowed commands. Emptying the stack into tempStack reverses
		/// it, so the oldest command is on top. Commands over the limit are popped and disposed,
		/// and the rest are pushed back in their original order. Example: with 5 commands and a
		/// limit of 3, the two oldest are disposed.
		/// </summary>
		private static void Trim(Stack stack, int maxItemsAllowed)
		{
			Stack tempStack = new Stack(maxItemsAllowed);
			while (stack.Count > 0)
			{
				tempStack.Push(stack.Pop());
			}
			while (tempStack.Count > maxItemsAllowed)
			{
				Command command = (Command)tempStack.Pop();
				if (command.RequiresSave)
				{
					permanentDirty = true;
				}
				command.Dispose();
			}
			while (tempStack.Count > 0)
			{
				stack.Push(tempStack.Pop());
			}
		}
	}
}
