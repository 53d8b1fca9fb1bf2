using System;

// Settings (read by the engine and the server stand-in): GAME_DATA = the device's data folder,
// GAME_SERVER = the game server's JSON store file. A new data folder is a new device.
Host.Start();
string line;
while ((line = Console.ReadLine()) != null && Host.Execute(line))
{
}
UnityEngine.Engine.Quit();
