/*
 * Holds plain value types: RenderInfo gathers two bitmaps, a target range, flags, a span start and
 * count and an indent, and ItemSpan pairs a ColumnInfo with start and end positions.
 */
using System;
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
  internal struct RenderInfo
  {
    public Bitmap DragImage;
    public Bitmap HeaderImage;
    public int FirstTarget;
    public int LastTarget;
    /// <summary>
    /// Copies of this struct share the same array, since only the reference is copied.
    /// </summary>
    public bool[] Flags;
    public bool Movable;
    public int Target;
    public bool InGroupBox;
    public bool Accepted;
    public iGIndent HeaderIndent;
    public int SpanStart;
    public int SpanCount;

    public RenderInfo(Bitmap dragImage, Bitmap headerImage, int firstTarget, int lastTarget, bool[] flags, bool movable, int spanStart, int spanCount, iGIndent headerIndent)
    {
      DragImage = dragImage;
      HeaderImage = headerImage;
      FirstTarget = firstTarget;
      LastTarget = lastTarget;
      Flags = flags;
      Movable = movable;
      // Target starts at -1 rather than any passed value, and Accepted and InGroupBox start false.
      Target = -1;
      Accepted = false;
      InGroupBox = false;
      HeaderIndent = headerIndent;
      SpanStart = spanStart;
      SpanCount = spanCount;
    }
  }

  internal struct ItemSpan
  {
    public ColumnInfo Item;
    public int Start;
    public int End;

    public ItemSpan(ColumnInfo item, int start, int end)
    {
      Item = item;
      Start = start;
      End = end;
    }
  }
}
