// The start: plays the engine's part. It loads the first scene, then runs the player's commands
// from standard input; the end of input quits the application.
using System;
using UnityEngine;

Scenes.Register();
Host.Launch("StartUpGame");
string line;
while (!Host.quit && (line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    Commands.Run(line);
}
Application.Quit();
