// Stand-in for the Apsalar analytics SDK: an event is printed here, not sent.
using System;

public static class Apsalar
{
	public static void SendEvent(string name)
	{
		Console.WriteLine("event " + name);
	}
}
