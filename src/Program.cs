using System;
using System.Windows.Forms;

// Запуск программы

namespace DrawUnit
{
  public static class Program
  {
    [STAThread]
    public static void Main()
    {
      new Draw().Prepare();
      
      // Цикл сообщений окна до его закрытия
      Application.Run();
    }
  }
}
