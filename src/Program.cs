using System.Reflection.PortableExecutable;

class Program
{
    static void Main(string[] args)
    {
        // Create the game instance
        using (var game = new Wotansauge.Main())
        {
            
            // Run the game
            game.Run();
        }
    }
}
