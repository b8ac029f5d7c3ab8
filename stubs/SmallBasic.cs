// Замена библиотеки Small Basic (Microsoft.SmallBasic.Library): только то, что вызывает Draw;
// окно, кнопки, фигуры и таймер сделаны средствами Windows Forms

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
  // Окно программы: фигуры рисуются в его клиентской области, под кнопками
  internal class Window : Form
  {
    /// <summary>
    /// This constructor, like the rest of the stub, never shows the window, and neither do the
    /// GraphicsWindow setters or the shape methods; it stays hidden until GraphicsWindow.Show is
    /// called, unlike Small Basic, where using GraphicsWindow brings the window up by itself.
    /// </summary>
    public Window()
    {
      DoubleBuffered = true;
      StartPosition = FormStartPosition.Manual;
      // Закрытие окна завершает программу
      FormClosed += (sender, e) => Application.Exit();
    }
    
    protected override void OnPaint(PaintEventArgs e)
    {
      foreach (Shape s in Shapes.all) {
        e.Graphics.TranslateTransform(s.X, s.Y);
        s.Paint(e.Graphics, s);
        e.Graphics.ResetTransform();
      }
    }
  }
  
  public static class GraphicsWindow
  {
    internal static readonly Window form = new Window();
    static readonly Random random = new Random();
    
    // Параметры, с которыми добавляется следующая фигура
    public static string BrushColor { get; set; }
    public static string PenColor { get; set; }
    public static int PenWidth { get; set; }
    public static string FontName { get; set; }
    public static bool FontBold { get; set; }
    public static int FontSize { get; set; }
    
    public static string Title { set { form.Text = value; } }
    public static int Left { set { form.Left = value; } }
    public static int Top { set { form.Top = value; } }
    public static string BackgroundColor { set { form.BackColor = ToColor(value); } }
    
    // Размеры клиентской области
    public static int Width
    {
      get { return form.ClientSize.Width; }
      set { form.ClientSize = new Size(value, Height); }
    }
    
    public static int Height
    {
      get { return form.ClientSize.Height; }
      set { form.ClientSize = new Size(Width, value); }
    }
    
    public static bool CanResize
    {
      set {
        form.FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
        form.MaximizeBox = value;
      }
    }
    
    public static void Show()
    {
      form.Show();
    }
    
    public static void Hide()
    {
      form.Hide();
    }
    
    // Случайный цвет "#RRGGBB"
    public static string GetRandomColor()
    {
      return string.Format("#{0:X2}{1:X2}{2:X2}", random.Next(256), random.Next(256), random.Next(256));
    }
    
    // Цвет по имени ("Black") или "#RRGGBB"
    internal static Color ToColor(string colour)
    {
      return ColorTranslator.FromHtml(colour);
    }
  }
  
  public static class Desktop
  {
    public static int Width { get { return Screen.PrimaryScreen.Bounds.Width; } }
    public static int Height { get { return Screen.PrimaryScreen.Bounds.Height; } }
  }
  
  public static class Controls
  {
    static int count;
    
    public static event Action ButtonClicked;
    
    public static string LastClickedButton { get; private set; }
    
    // Кнопка с надписью caption в точке (left, top) окна; возвращает ее имя
    public static string AddButton(string caption, int left, int top)
    {
      count = count + 1;
      var b = new Button();
      b.Name = "Button" + count;
      b.Text = caption;
      b.Location = new Point(left, top);
      b.BackColor = SystemColors.Control;
      b.Click += (sender, e) => {
        LastClickedButton = b.Name;
        ButtonClicked?.Invoke();
      };
      GraphicsWindow.form.Controls.Add(b);
      return b.Name;
    }
    
    public static void SetSize(string controlName, int width, int height)
    {
      GraphicsWindow.form.Controls[controlName].Size = new Size(width, height);
    }
  }
  
  // Фигура окна; перо доступно LitDev.LDShapes
  internal class Shape
  {
    internal string Name;
    internal int X;
    internal int Y;
    internal string Text;
    internal Pen Pen;
    internal Brush Brush;
    internal Action<Graphics, Shape> Paint;
  }
  
  public static class Shapes
  {
    // Фигуры снизу вверх
    internal static readonly List<Shape> all = new List<Shape>();
    static int count;
    
    internal static Shape Find(string shapeName)
    {
      return all.Find(s => s.Name == shapeName);
    }
    
    // Добавление фигуры с текущими пером и кистью окна; возвращает ее имя
    static string Add(string kind, Action<Graphics, Shape> paint)
    {
      count = count + 1;
      var s = new Shape();
      s.Name = kind + count;
      s.Pen = new Pen(GraphicsWindow.ToColor(GraphicsWindow.PenColor), GraphicsWindow.PenWidth);
      s.Brush = new SolidBrush(GraphicsWindow.ToColor(GraphicsWindow.BrushColor));
      s.Paint = paint;
      all.Add(s);
      GraphicsWindow.form.Invalidate();
      return s.Name;
    }
    
    public static string AddEllipse(int width, int height)
    {
      return Add("Ellipse", (g, s) => {
        g.FillEllipse(s.Brush, 0, 0, width, height);
        g.DrawEllipse(s.Pen, 0, 0, width, height);
      });
    }
    
    public static string AddRectangle(int width, int height)
    {
      return Add("Rectangle", (g, s) => {
        g.FillRectangle(s.Brush, 0, 0, width, height);
        g.DrawRectangle(s.Pen, 0, 0, width, height);
      });
    }
    
    public static string AddLine(int x1, int y1, int x2, int y2)
    {
      return Add("Line", (g, s) => g.DrawLine(s.Pen, x1, y1, x2, y2));
    }
    
    public static string AddTriangle(int x1, int y1, int x2, int y2, int x3, int y3)
    {
      var p = new Point[] { new Point(x1, y1), new Point(x2, y2), new Point(x3, y3) };
      return Add("Triangle", (g, s) => {
        g.FillPolygon(s.Brush, p);
        g.DrawPolygon(s.Pen, p);
      });
    }
    
    // Текст без контура
    public static string AddText(string text)
    {
      var style = GraphicsWindow.FontBold ? FontStyle.Bold : FontStyle.Regular;
      var font = new Font(GraphicsWindow.FontName, GraphicsWindow.FontSize, style, GraphicsUnit.Pixel);
      var name = Add("Text", (g, s) => g.DrawString(s.Text, font, s.Brush, 0, 0));
      SetText(name, text);
      return name;
    }
    
    public static void SetText(string shapeName, string text)
    {
      Find(shapeName).Text = text;
      GraphicsWindow.form.Invalidate();
    }
    
    // Картинка без контура
    public static string AddImage(string imageName)
    {
      var image = ImageList.images[imageName];
      return Add("Image", (g, s) => g.DrawImage(image, 0, 0, image.Width, image.Height));
    }
    
    // Левый верхний угол фигуры в точку (x, y)
    public static void Move(string shapeName, int x, int y)
    {
      var s = Find(shapeName);
      s.X = x;
      s.Y = y;
      GraphicsWindow.form.Invalidate();
    }
  }
  
  public static class ImageList
  {
    internal static readonly Dictionary<string, Image> images = new Dictionary<string, Image>();
    
    // Загрузка картинки из файла; '\' в пути - разделитель папок
    public static string LoadImage(string path)
    {
      // This stub reads only a local file path through Image.FromFile, unlike Small Basic, whose
      // LoadImage also accepts a web address.
      var name = "ImageList" + (images.Count + 1);
      images[name] = Image.FromFile(path.Replace('\\', Path.DirectorySeparatorChar));
      return name;
    }
  }
  
  public static class Timer
  {
    static readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
    
    public static event Action Tick;
    
    static Timer()
    {
      timer.Tick += (sender, e) => Tick?.Invoke();
    }
    
    // Период в ms; его задание запускает таймер
    public static int Interval
    {
      set {
        timer.Interval = value;
        timer.Start();
      }
    }
  }
}
