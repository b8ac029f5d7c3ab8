/*
 * Builds a Small Basic window with six buttons, each adding a shape with random size, colour and
 * position, and a timer that randomly restyles the outlines of added shapes through LitDev's
 * LDShapes. The constructor runs Init, which sets the 640x480 field size and the empty image and
 * shape-name arrays. Prepare must be called afterwards: it sizes and centres the window and runs
 * CreateGUI, which creates the buttons, loads six images from the working directory and hooks up
 * OnClick and OnTick. OnClick fills the name array at index nShapes, and OnTick reads that same
 * array.
 */
using System;
using System.IO;

// SmallBasicLibrary
using Microsoft.SmallBasic.Library;

// LitDev
using LitDev;

// PABCSystem
using PABCSystem;

// Сборка "Класс LDShapes"

namespace DrawUnit
{
  public class Draw
  {
    // Ширина экрана
    internal int width;
    
    // Высота экрана
    internal int height;
    
    // Координаты центра рабочего пространства
    internal int CX;
    /// <summary>
    /// With the 640x480 field, Init gives CX = 320 and CY = 240.
    /// </summary>
    internal int CY;
    
    // Массив имен
    internal string[] btn;
    
    /// <summary>
    /// Window size, used both for the window itself and for the width and height fields that bound
    /// random placement.
    /// </summary>
    internal const int GWWIDTH  = 640;
    internal const int GWHEIGHT = 480;
    
    /// <summary>
    /// Sizes of the image array and the shape-name array; N_SHAPES is also reused as the timer
    /// interval.
    /// </summary>
    internal const int N_IMAGE  = 6;
    internal const int N_SHAPES = 100;
    
    // Массив имен картинок
    internal string[] img;
    
    // Массив имен фигур
    internal string[] name;
    
    // Количество фигур
    internal int nShapes;
    
    
    // Конструктор класса
    public Draw()
    {
      // Init must run before CreateGUI, which reads width and writes into img.
      Init();
    }
    
    public void Init()
    {
      // Вычисления координат центра рабочего поля
      width  = GWWIDTH;
      height = GWHEIGHT;
      CX     = width  / 2;
      CY     = height / 2;
      
      // Each slot starts as "" so that unfilled entries can be recognised.
      img = PABCSystem.PABCSystem.ArrFill(N_IMAGE, "");
      
      // OnTick treats any "" entry as having no shape. Calling Init again resets this array and
      // nShapes but leaves existing buttons and shapes alone.
      name = PABCSystem.PABCSystem.ArrFill(N_SHAPES, "");
      nShapes = 0;
    }
    
    public void Prepare()
    {
      // The window is hidden while its title and size change, then shown again.
      GraphicsWindow.Hide();
      GraphicsWindow.Title = "Класс LDShapes";
      GraphicsWindow.Width = GWWIDTH;
      GraphicsWindow.Height = GWHEIGHT;
      GraphicsWindow.Show();
      // Left and Top are set after Show so the window is centred on the desktop: (Desktop.Width -
      // 640) / 2 horizontally.
      GraphicsWindow.Left = (Desktop.Width - GraphicsWindow.Width) / 2;
      GraphicsWindow.Top = (Desktop.Height - GraphicsWindow.Height) / 2;
      // Resizing is turned off because button and shape positions are computed from the fixed
      // 640x480 size.
      GraphicsWindow.CanResize = false;
      GraphicsWindow.BackgroundColor = "Black";
      // Создание графического интерфейса пользователя
      CreateGUI();
    }
    
    // Создание графического интерфейса пользователя
    internal void CreateGUI()
    {
      // Создание кнопок
      int bx  = 10;
      int by  = 40; // Расстояние по вертикали между кнопками
      // Buttons sit in a column at x = 640 - 80 = 560, the right edge of the window.
      int bx0 = width - 80;
      
      int i = 0;
      
      btn = PABCSystem.PABCSystem.ArrFill(N_IMAGE, "");
      
      // Despite its name, bx is the vertical offset: button i is placed at y = 10 + 40 * i, giving
      // 10, 50, 90, 130, 170 and 210.
      btn[i] = Controls.AddButton("Эллипс", bx0, bx + by * i);
      Controls.SetSize(btn[i], 80, 30);
      i = i + 1;
      
      btn[i] = Controls.AddButton("Отрезок", bx0, bx + by * i);
      Controls.SetSize(btn[i], 80, 30);
      i = i + 1;
      
      btn[i] = Controls.AddButton("Прямоуг.", bx0, bx + by * i);
      Controls.SetSize(btn[i], 80, 30);
      i = i + 1;
      
      btn[i] = Controls.AddButton("Треугольн.", bx0, bx + by * i);
      Controls.SetSize(btn[i], 80, 30);
      i = i + 1;
      
      btn[i] = Controls.AddButton("Текст", bx0, bx + by * i);
      Controls.SetSize(btn[i], 80, 30);
      i = i + 1;
      
      btn[i] = Controls.AddButton("Картинка", bx0, bx + by * i);
      Controls.SetSize(btn[i], 80, 30);
      
      
      // OnClick tells the buttons apart by comparing the last clicked name with the names stored
      // in btn.
      Controls.ButtonClicked += OnClick;
      
      // Загрузка 6 картинок
      String catalog = Directory.GetCurrentDirectory();
      img[0] = ImageList.LoadImage(catalog + @"\1.png");
      img[1] = ImageList.LoadImage(catalog + @"\2.png");
      img[2] = ImageList.LoadImage(catalog + @"\3.png");
      img[3] = ImageList.LoadImage(catalog + @"\4.png");
      img[4] = ImageList.LoadImage(catalog + @"\5.png");
      img[5] = ImageList.LoadImage(catalog + @"\6.png");
      
      // Для задания частоты обращения в ms
      Timer.Interval = N_SHAPES;
      // The interval is 100 ms because it reuses the value of N_SHAPES.
      Timer.Tick += OnTick;
      
    }
    
    // Реакция на на нажатие кнопки
    internal void OnClick()
    {
      // Slot 0 of name is never filled because nShapes is increased before use. Tracing the limit:
      // at nShapes = 98 the click passes, nShapes becomes 99 and name[99] is written; at 99 every
      // further click returns at once.
      if (nShapes >= N_SHAPES - 1) {
        return;
      }
      
      nShapes = nShapes + 1;
      
      // Each Add method writes to name[nShapes], so nShapes must already point at the new slot.
      string lbc = Controls.LastClickedButton;
      
      if (lbc == btn[0]) AddEllipse();
      else if (lbc == btn[1]) AddLine();
      else if (lbc == btn[2]) AddRectangle();
      else if (lbc == btn[3]) AddTriangle();
      else if (lbc == btn[4]) AddText();
      else if (lbc == btn[5]) AddImage();
    }
    
    // Реакция на прерывание по таймеру
    internal void OnTick()
    {
      // Walks all 100 slots, including slot 0 and slots not yet used.
      foreach (string s in name) {
        if (s == "") {
          continue;
        }
        
        // Изменение параметров в среднем один раз из 10 срабатываний таймера
        if (PABCSystem.PABCSystem.Random(10) == 0) {
          // Изменение цвета линий фигур
          var c = GraphicsWindow.GetRandomColor();
          LDShapes.PenColour(s, c);
          
          // Изменение толщины линий фигур
          var w = PABCSystem.PABCSystem.Random(10);
          LDShapes.PenWidth(s, w);
          
          // Изменение стиля линий фигур
          var a = PABCSystem.PABCSystem.Random(1, 3);
          var l = PABCSystem.PABCSystem.Random(1, 3);
          LDShapes.PenStyle(s, a, l);
        }
      }
    }
    
    // Добавление эллипса
    internal void AddEllipse()
    {
      // The pen and brush are set on GraphicsWindow before the shape is created, because Small
      // Basic shapes take the current pen and brush when they are added.
      var w = PABCSystem.PABCSystem.Random(40, 160);
      var h = PABCSystem.PABCSystem.Random(40, 160);
      GraphicsWindow.BrushColor = GraphicsWindow.GetRandomColor();
      GraphicsWindow.PenColor = GraphicsWindow.GetRandomColor();
      GraphicsWindow.PenWidth = 2;
      
      // Добавление фигуры и получение ее имени
      name[nShapes] = Shapes.AddEllipse(w, h);
      
      // Случайное размещение фигуры
      var x = PABCSystem.PABCSystem.Random(width - 160);
      // The limits 640 - 160 = 480 and 480 - 160 = 320 keep the shape's top-left corner away from
      // the button column and the bottom edge.
      var y = PABCSystem.PABCSystem.Random(height - 160);
      Shapes.Move(name[nShapes], x, y);
    }
    
    // Добавление прямоугольника
    internal void AddRectangle()
    {
      // Works the same way as AddEllipse, but creates a rectangle.
      var w = PABCSystem.PABCSystem.Random(40, 160);
      var h = PABCSystem.PABCSystem.Random(40, 160);
      GraphicsWindow.BrushColor = GraphicsWindow.GetRandomColor();
      GraphicsWindow.PenColor = GraphicsWindow.GetRandomColor();
      GraphicsWindow.PenWidth = 2;
      
      // Добавление фигуры и получение ее имени
      name[nShapes] = Shapes.AddRectangle(w, h);
      
      // Случайное размещение фигуры
      var x = PABCSystem.PABCSystem.Random(width - 160);
      var y = PABCSystem.PABCSystem.Random(height - 160);
      Shapes.Move(name[nShapes], x, y);
    }
    
    // Добавление отрезка
    internal void AddLine()
    {
      GraphicsWindow.PenColor = GraphicsWindow.GetRandomColor();
      // Lines have no brush, so only the pen is set here, and its width is random.
      GraphicsWindow.PenWidth = PABCSystem.PABCSystem.Random(1, 8);
      // The line's end points are absolute coordinates, so no Move call follows.
      var x1 = PABCSystem.PABCSystem.Random(width - 160);
      var y1 = PABCSystem.PABCSystem.Random(height - 160);
      var x2 = PABCSystem.PABCSystem.Random(width - 160);
      var y2 = PABCSystem.PABCSystem.Random(height - 160);
      
      // Добавление фигуры и получение ее имени
      name[nShapes] = Shapes.AddLine(x1, y1, x2, y2);
    }
    
    // Добавление треугольника
    internal void AddTriangle()
    {
      GraphicsWindow.BrushColor = GraphicsWindow.GetRandomColor();
      
      GraphicsWindow.PenColor = GraphicsWindow.GetRandomColor();
      GraphicsWindow.PenWidth = 2;
      
      // All three corners are random and independent of each other, so a triangle can come out
      // very thin.
      var x1 = PABCSystem.PABCSystem.Random(width - 160);
      var y1 = PABCSystem.PABCSystem.Random(height - 160);
      var x2 = PABCSystem.PABCSystem.Random(width - 160);
      var y2 = PABCSystem.PABCSystem.Random(height - 160);
      var x3 = PABCSystem.PABCSystem.Random(width - 160);
      var y3 = PABCSystem.PABCSystem.Random(height - 160);
      
      // Добавление фигуры и получение ее имени
      name[nShapes] = Shapes.AddTriangle(x1,y1,x2,y2,x3,y3);
    }
    
    // Добавление текста
    internal void AddText()
    {
      GraphicsWindow.BrushColor = GraphicsWindow.GetRandomColor();
      
      // Font settings, like the brush, must be in place before AddText, because the shape takes
      // them when it is created.
      GraphicsWindow.FontName = "Arial";
      GraphicsWindow.FontBold = true;
      GraphicsWindow.FontSize = PABCSystem.PABCSystem.Random(12, 49);
      
      // Добавление фигуры и получение ее имени
      name[nShapes] = Shapes.AddText("Text");
      
      // Случайное изменение текста
      Shapes.SetText(name[nShapes], PABCSystem.PABCSystem.au("", nShapes));
      
      // Случайное размещение фигуры
      var x = PABCSystem.PABCSystem.Random(160);
      var y = PABCSystem.PABCSystem.Random(height - 160);
      Shapes.Move(name[nShapes], x, y);
    }
    
    // Добавление картинки из 6 разных
    internal void AddImage()
    {
      // Chooses one of the six images that CreateGUI preloaded into img.
      var n = PABCSystem.PABCSystem.Random(N_IMAGE);
      
      // Добавление фигуры и получение ее имени
      name[nShapes] = Shapes.AddImage(img[n]);
      
      // Случайное размещение фигуры
      var x = PABCSystem.PABCSystem.Random(width - 160);
      // The vertical limit here is 480 - 60 = 420, not 320 as for the other shapes.
      var y = PABCSystem.PABCSystem.Random(height - 60);
      Shapes.Move(name[nShapes], x, y);
    }
  }
}
