/*
 * Holds a mutable pairing of a string with an int that callers read and change through getters and
 * setters; the empty constructor starts it at null and -1, and the copy constructor reads the
 * other pair's fields directly.
 */
using IKVM.Attributes;

public class Pair : global::java.lang.Object
{
	private string first;

	private int second;

	[System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		159,
		133,
		98,
		105,
		104,
		104
	})]
	public Pair(string first, int second)
	{
		this.first = first;
		this.second = second;
	}

	[LineNumberTable(new byte[]
	{
		159,
		127,
		98,
		104
	})]
	public virtual void setSecond(int second)
	{
		this.second = second;
	}

	[LineNumberTable(new byte[]
	{
		159,
		129,
		98,
		104
	})]
	public virtual void setFirst(string first)
	{
		this.first = first;
	}

	[System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		159,
		134,
		66,
		105,
		104,
		104
	})]
	public Pair()
	{
		// An unset pair is marked by a null string and -1, not 0.
		first = null;
		second = -1;
	}

	[System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		159,
		132,
		162,
		105,
		109,
		109
	})]
	public Pair(Pair p)
	{
		// p must not be null; after copying, setters on either pair leave the other pair
		// unchanged.
		first = p.first;
		second = p.second;
	}

	[LineNumberTable(49)]
	public virtual string getFirst()
	{
		return first;
	}

	[LineNumberTable(57)]
	public virtual int getSecond()
	{
		return second;
	}
}
