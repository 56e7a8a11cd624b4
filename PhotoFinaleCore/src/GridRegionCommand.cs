/*
 * Supports undo for edits on small areas by saving 128-pixel square tiles instead of whole images.
 * AddUndoRegion stores a copy of each tile an edit will cover in undoGridRegionList. GetUndoImage
 * swaps those tiles back while capturing the current ones into redoGridRegionList, and
 * GetRedoImage does the reverse, so each list is emptied as the other fills. Tiles are keyed by
 * column and row, and only the first copy of a tile is kept.
 */
using System;
using System.Drawing;
using System.Collections;

using LowLib;

namespace PhotoFinaleCore
{
	public abstract class GridRegionCommand : Command
	{
		protected ArrayList undoGridRegionList = new ArrayList();
		protected ArrayList redoGridRegionList = new ArrayList();

		/// <summary>
		/// Tile edge in pixels; the tile at column x and row y starts at pixel x*128, y*128.
		/// </summary>
		protected const int GridRegionSize = 128;

		protected virtual bool GridRegionExists(ArrayList regionList, int x, int y)
		{
			for (int i = 0; i < regionList.Count; i++)
			{
				GridRegion gridRegion = (GridRegion)regionList[i];
				if (gridRegion.X == x && gridRegion.Y == y)
					return true;
			}
			return false;
		}
		/// <summary>
		/// Skipping a tile that is already saved keeps its earliest copy, taken before the edit
		/// touched it.
		/// </summary>
		protected virtual void AddGridRegion(ArrayList regionList, int x, int y, PhotoImage unmodifiedImage)
		{
			if (GridRegionExists(regionList, x, y))
				return;
			PhotoImage image = new PhotoImage(unmodifiedImage, x * GridRegionSize, y * GridRegionSize, GridRegionSize, GridRegionSize);
			regionList.Add(new GridRegion(x, y, image));
		}
		public virtual void AddUndoRegion(Point location, PhotoImage unmodifiedImage)
		{
			AddUndoRegion(location, location, unmodifiedImage);
		}
		/// <summary>
		/// Converts both points to tile indices by integer division and saves every tile in the box
		/// between them. Example: (100,300) to (400,50) gives columns 0 to 3 and rows 2 to 0, so
		/// the 12 tiles of that 4 by 3 block are saved.
		/// </summary>
		public virtual void AddUndoRegion(Point startLine, Point endLine, PhotoImage unmodifiedImage)
		{
			int xStart = startLine.X / GridRegionSize;
			int yStart = startLine.Y / GridRegionSize;
			int xEnd = endLine.X / GridRegionSize;
			int yEnd = endLine.Y / GridRegionSize;

			// same
			if (xStart == xEnd && yStart == yEnd)
			{
				AddGridRegion(undoGridRegionList, xStart, yStart, unmodifiedImage);
				return;
			}

			// Min and Max let the loops run whichever direction the line was drawn in.
			int xValue1 = Math.Min(xStart, xEnd);
			int xValue2 = Math.Max(xStart, xEnd);
			int yValue1 = Math.Min(yStart, yEnd);
			int yValue2 = Math.Max(yStart, yEnd);

			for(int x = xValue1; x <= xValue2; x++)
			{
				for(int y = yValue1; y <= yValue2; y++)
				{
					AddGridRegion(undoGridRegionList, x, y, unmodifiedImage);
				}
			}
		}
		/// <summary>
		/// Works on modifiedImage in place and returns the same object. Each tile is captured for
		/// redo before it is painted over, and its saved copy is disposed once drawn.
		/// </summary>
		public override PhotoImage GetUndoImage(PhotoImage modifiedImage)
		{
			Rectangle rect = new Rectangle();
			for (int i = 0; i < undoGridRegionList.Count; i++)
			{
				GridRegion gridRegion = (GridRegion)undoGridRegionList[i];
				AddGridRegion(redoGridRegionList, gridRegion.X, gridRegion.Y, modifiedImage);
				rect.X = gridRegion.X * GridRegionSize;
				rect.Y = gridRegion.Y * GridRegionSize;
				modifiedImage.DrawImage(gridRegion.Image, rect.X, rect.Y);
				gridRegion.Image.Dispose();
			}
			undoGridRegionList.Clear();
			return modifiedImage;
		}
		/// <summary>
		/// Mirrors GetUndoImage: the current tiles go back to the undo list before the redo tiles
		/// are painted, so the edit can be undone again.
		/// </summary>
		public override PhotoImage GetRedoImage(PhotoImage unmodifiedImage)
		{
			Rectangle rect = new Rectangle();
			for (int i = 0; i < redoGridRegionList.Count; i++)
			{
				GridRegion gridRegion = (GridRegion)redoGridRegionList[i];
				AddGridRegion(undoGridRegionList, gridRegion.X, gridRegion.Y, unmodifiedImage);
				rect.X = gridRegion.X * GridRegionSize;
				rect.Y = gridRegion.Y * GridRegionSize;
				unmodifiedImage.DrawImage(gridRegion.Image, rect.X, rect.Y);
				gridRegion.Image.Dispose();
			}
			redoGridRegionList.Clear();
			return unmodifiedImage;
		}
		/// <summary>
		/// Disposes every tile image still held in either list.
		/// </summary>
		public override void Dispose()
		{
			for (int i = 0; i < undoGridRegionList.Count; i++)
			{
				GridRegion gridRegion = (GridRegion)undoGridRegionList[i];
				gridRegion.Image.Dispose();
			}
			undoGridRegionList.Clear();

			for (int i = 0; i < redoGridRegionList.Count; i++)
			{
				GridRegion gridRegion = (GridRegion)redoGridRegionList[i];
				gridRegion.Image.Dispose();
			}
			redoGridRegionList.Clear();
		}
	}
}
