// Замена системного модуля PascalABC.NET (PABCSystem): только то, что вызывает Draw

namespace PABCSystem
{
  public static class PABCSystem
  {
    static readonly System.Random random = new System.Random();
    
    // Новый массив из count элементов, равных value
    public static T[] ArrFill<T>(int count, T value)
    {
      var a = new T[count];
      for (int i = 0; i < count; i++) {
        a[i] = value;
      }
      return a;
    }
    
    // Случайное целое 0 <= r < n
    public static int Random(int n)
    {
      return random.Next(n);
    }
    
    // Случайное целое a <= r <= b
    public static int Random(int a, int b)
    {
      return random.Next(a, b + 1);
    }
    
    // Строка s, за которой следует число n
    public static string au(string s, int n)
    {
      return s + n;
    }
  }
}
