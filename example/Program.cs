// Starts Truck on the Run through the example host, or the test screen named: each line typed is a user's act (see README.md).
using System;
using System.Linq;

public static class Program
{
	public static void Main(string[] args)
	{
		new Host(args.Contains("--touch"), "PlayerPrefs.txt", args.FirstOrDefault(a => a != "--touch")).Run(Console.In);
	}
}
