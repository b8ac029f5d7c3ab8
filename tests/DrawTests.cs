/*
 * Checks the Draw program through the stubs' static state. Each test builds and prepares a new
 * Draw, which adds its buttons to the one shared form. The test then presses those buttons with
 * PerformClick and reads the results back through Shapes.Find and Draw's btn, name and nShapes
 * fields. The form and the shape list carry over from earlier tests, so the shape-list count is
 * compared against its value before the clicks.
 */
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DrawUnit;
using Microsoft.SmallBasic.Library;
using Xunit;

// Состояние замен статическое, как в заменяемой библиотеке: тесты идут по одному
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DrawTests
{
  /// <summary>
  /// The two arrays run in the same order: the button at index i has captions[i], and each shape it
  /// adds has a name starting with kinds[i].
  /// </summary>
  static readonly string[] captions = { "Эллипс", "Отрезок", "Прямоуг.", "Треугольн.", "Текст", "Картинка" };
  static readonly string[] kinds = { "Ellipse", "Line", "Rectangle", "Triangle", "Text", "Image" };

  // Программа, как ее собирает запуск
  static Draw Start()
  {
    var draw = new Draw();
    draw.Prepare();
    return draw;
  }

  static void Click(Draw draw, int i)
  {
    ((Button)GraphicsWindow.form.Controls[draw.btn[i]]).PerformClick();
  }

  [Fact]
  public void StartShowsBlackWindowWithSixButtons()
  {
    var draw = Start();
    var form = GraphicsWindow.form;
    Assert.Equal("Класс LDShapes", form.Text);
    Assert.Equal(new Size(640, 480), form.ClientSize);
    Assert.Equal(Color.Black.ToArgb(), form.BackColor.ToArgb());
    Assert.True(form.Visible);
    Assert.Equal(captions, draw.btn.Select(b => form.Controls[b].Text).ToArray());
  }

  [Fact]
  public void EachButtonAddsItsShape()
  {
    var draw = Start();
    for (int i = 0; i < 6; i++) {
      Click(draw, i);
      Assert.Equal(i + 1, draw.nShapes);
      // Shape names are indexed from 1: after the first click, nShapes is 1 and name[1] should
      // start with "Ellipse".
      var name = draw.name[draw.nShapes];
      Assert.StartsWith(kinds[i], name);
      Assert.NotNull(Shapes.Find(name));
    }
    // Текст подписан своим номером
    Assert.Equal("5", Shapes.Find(draw.name[5]).Text);
  }

  [Fact]
  public void TimerChangesOutlines()
  {
    var draw = Start();
    for (int i = 0; i < 10; i++) {
      Click(draw, 0);
    }
    var pens = draw.name.Where(n => n != "").Select(n => Shapes.Find(n).Pen).ToArray();
    var colors = pens.Select(p => p.Color.ToArgb()).ToArray();
    var watch = Stopwatch.StartNew();
    // Цикл сообщений окна, пока у какой-нибудь фигуры не сменятся цвет, толщина и штрихи контура
    bool changed = false;
    while (!changed && watch.ElapsedMilliseconds < 10000) {
      Application.DoEvents();
      Thread.Sleep(10);
      // The loop passes once any single shape's pen differs on all three counts: its colour
      // differs from the recorded one, its width is not 2 and its dash style is custom.
      changed = pens.Where((p, i) => p.Color.ToArgb() != colors[i] && p.Width != 2 && p.DashStyle == DashStyle.Custom).Any();
    }
    Assert.True(changed);
  }

  [Fact]
  public void ClicksPastCapAddNothing()
  {
    var draw = Start();
    int before = Shapes.all.Count;
    for (int i = 0; i < 120; i++) {
      Click(draw, i % 6);
    }
    // There are 120 clicks, but nShapes stops at 99 and the shared list grows by exactly 99, so
    // clicks past the cap add no shape.
    Assert.Equal(99, draw.nShapes);
    Assert.Equal(before + 99, Shapes.all.Count);
  }
}
