using System;
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
  internal struct RenderInfo
  {
    public Bitmap ImageOn;
    public Bitmap ImageOff;
    public int Width;
    public int Height;
    /// <summary>
    /// Being an array, its elements are shared by every copy of this struct.
    /// </summary>
    public bool[] Flags;
    public bool IsVisible;
    public int Index;
    public bool IsHovered;
    public bool IsPressed;
    public iGIndent Indent;
    public int Level;
    public int Offset;

    public RenderInfo(Bitmap imageOn, Bitmap imageOff, int width, int height, bool[] flags, bool isVisible, int level, int offset, iGIndent indent)
    {
      ImageOn = imageOn;
      ImageOff = imageOff;
      Width = width;
      Height = height;
      Flags = flags;
      IsVisible = isVisible;
      // A struct constructor must assign every field, so the three fields not passed in are set
      // here.
      Index = -1;
      IsPressed = false;
      IsHovered = false;
      Indent = indent;
      Level = level;
      Offset = offset;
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
