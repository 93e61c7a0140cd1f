/*
 * Current local time in milliseconds, from 100-nanosecond DateTime ticks divided by 10000.
 */
using System;

public class TimeHelper
{
	public static long m_sBase = 10000000L;

	public static long CurrentMillisTime ()
	{
		return DateTime.Now.Ticks / 10000;
	}

	public TimeHelper ()
	{}
}
