// Runs the game's scene on the stand-in engine: one input line a frame (see README), then prints what a player sees.
using System;
using System.Collections.Generic;
using System.IO;

GameScene.Build();
var input = new List<string>();
for (var reader = args.Length > 0 ? new StreamReader(args[0]) : Console.In; reader.Peek() >= 0;) input.Add(reader.ReadLine());
GameScene.Play(input.ToArray());
Console.Write(GameScene.Report());
