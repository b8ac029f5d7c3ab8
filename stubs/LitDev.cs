// Замена расширения LitDev для Small Basic (LitDev.LDShapes): только то, что вызывает Draw

using Microsoft.SmallBasic.Library;

namespace LitDev
{
  public static class LDShapes
  {
    // Цвет контура фигуры
    public static void PenColour(string shapeName, string colour)
    {
      Shapes.Find(shapeName).Pen.Color = GraphicsWindow.ToColor(colour);
      GraphicsWindow.form.Invalidate();
    }
    
    // Толщина контура фигуры
    public static void PenWidth(string shapeName, int width)
    {
      Shapes.Find(shapeName).Pen.Width = width;
      GraphicsWindow.form.Invalidate();
    }
    
    // Штрихи контура длиной dash с промежутками space, в толщинах линии
    public static void PenStyle(string shapeName, int dash, int space)
    {
      Shapes.Find(shapeName).Pen.DashPattern = new float[] { dash, space };
      GraphicsWindow.form.Invalidate();
    }
  }
}
