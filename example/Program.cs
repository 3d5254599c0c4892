// Starts Truck on the Run through the example host: each line typed is a user's act (see README.md).
using System;
using System.Linq;

public static class Program
{
	public static void Main(string[] args)
	{
		new Host(args.Contains("--touch"), "PlayerPrefs.txt").Run(Console.In);
	}
}
