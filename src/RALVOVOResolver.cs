/*
 * Connects a JAXP document builder to host callbacks: SetEntityResolver attaches one lazily
 * created, shared resolver and a new error handler to the builder. Entity lookups are forwarded to
 * RALVOVOJavaLayer's instance, and the local path it returns becomes a file URL for the parser.
 * When the host gives no path, or the path cannot form a URL, an empty input source is returned,
 * so the entity gets no content. The entity and DTD boundary methods forward to the host
 * unchanged, and parse errors are only printed.
 */
using System;

using IKVM.Attributes;

using java.io;
using java.lang;

using org.xml.sax;

/// <summary>
/// SAX entity resolver that hands every entity and DTD lookup to the host through RALVOVOJavaLayer and
/// relays the parser's entity and DTD boundary events to it.
/// </summary>
[global::IKVM.Attributes.Implements(new string[] {"org.xml.sax.ext.EntityResolver2"})]
internal class RALVOVOResolver : global::java.lang.Object, global::org.xml.sax.ext.EntityResolver2, global::org.xml.sax.EntityResolver
{
	// Shared by every builder passed to SetEntityResolver; created on the first GetInstance call
	// and then kept.
	private static global::RALVOVOResolver m_ralvovoResolver;

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]
	{
		159,
		126,
		130,
		104,
		139
	})]
	private static global::RALVOVOResolver GetInstance()
	{
		// The first call builds the resolver; later calls return that same object.
		if (m_ralvovoResolver == null)
		{
			m_ralvovoResolver = new global::RALVOVOResolver();
		}

		return m_ralvovoResolver;
	}

	// Private, so instances come only from GetInstance.
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]
	{
		159,
		124,
		66,
		135
	})]
	private RALVOVOResolver()
	{
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]
	{
		159,
		131,
		66,
		103,
		136,
		236,
		79
	})]
	public static void SetEntityResolver(global::javax.xml.parsers.DocumentBuilder dbuilder)
	{
		global::RALVOVOResolver instance = GetInstance();
		dbuilder.setEntityResolver(instance);
		// Each builder gets its own handler; it prints every warning, error and fatal error and
		// rethrows none of them.
		dbuilder.setErrorHandler(new global::RALVOVOResolver.StackTraceErrorHandler());
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]
	{
		159,
		123,
		162,
		142,
		140,
		159,
		18,
		98,
		199
	})]
	public virtual global::org.xml.sax.InputSource resolveEntity(string publicId, string systemId)
	{
		// The host maps the public and system ids to a local path, or returns null or an empty
		// string when it has none.
		string text = RALVOVOJavaLayer.GetInstance().ResolveEntity(publicId, systemId);
		if (text != null && !global::java.lang.String.instancehelper_isEmpty(text))
		{
			try
			{
				// File.toURI makes the path absolute, so a relative host path resolves against the
				// working directory; C:\dtd\a.dtd becomes file:/C:/dtd/a.dtd.
				return new global::org.xml.sax.InputSource(new global::java.io.File(text).toURI().toURL().toExternalForm());
			}
			catch (global::java.net.MalformedURLException e)
			{
				RALVOVOLogger.WriteStackToLog(e);
			}
		}

		// Never null: a null would let the parser open the system id itself, while this empty
		// source gives the entity no content.
		return EmptySource();
	}

	// A new source and reader on each call, since a reader is used up by one read.
	private static global::org.xml.sax.InputSource EmptySource()
	{
		return new global::org.xml.sax.InputSource(new global::java.io.StringReader(""));
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]
	{
		159,
		119,
		130,
		145,
		140,
		159,
		18,
		98,
		199
	})]
	public virtual global::org.xml.sax.InputSource resolveEntity(string name, string publicId, string baseURI, string systemId)
	{
		// Also gives the host the entity name and base URI; the returned path is handled exactly
		// as in the two-argument form.
		string text = RALVOVOJavaLayer.GetInstance().ResolveEntity(name, publicId, baseURI, systemId);
		if (text != null && !global::java.lang.String.instancehelper_isEmpty(text))
		{
			try
			{
				return new global::org.xml.sax.InputSource(new global::java.io.File(text).toURI().toURL().toExternalForm());
			}
			catch (global::java.net.MalformedURLException e)
			{
				RALVOVOLogger.WriteStackToLog(e);
			}
		}

		return EmptySource();
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]
	{
		159,
		115,
		98,
		108
	})]
	public virtual void startEntity(string name)
	{
		// Passes the entity name to the host with no checks.
		RALVOVOJavaLayer.GetInstance().StartEntity(name);
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]
	{
		159,
		114,
		130,
		108
	})]
	public virtual void endEntity(string name)
	{
		RALVOVOJavaLayer.GetInstance().EndEntity(name);
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]
	{
		159,
		113,
		130,
		110
	})]
	public virtual void startDTD(string name, string publicId, string systemId)
	{
		// Hands the document type name and its ids to the host; under SAX, an id the document does
		// not declare arrives as null.
		RALVOVOJavaLayer.GetInstance().StartDTD(name, publicId, systemId);
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]
	{
		159,
		112,
		130,
		107
	})]
	public virtual void endDTD()
	{
		RALVOVOJavaLayer.GetInstance().EndDTD();
	}

	[global::IKVM.Attributes.LineNumberTable(127)]
	[global::IKVM.Attributes.Throws(new string[]
	{
		"org.xml.sax.SAXException",
		"java.io.IOException"
	})]
	public virtual global::org.xml.sax.InputSource getExternalSubset(string arg0, string arg1)
	{
		// Null tells the parser that no external subset is supplied for a document without a
		// DOCTYPE.
		return null;
	}

	internal class StackTraceErrorHandler : global::java.lang.Object, ErrorHandler
	{
		[System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(47)]
		internal StackTraceErrorHandler()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			130,
			130,
			103
		})]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"org.xml.sax.SAXException"
		})]
		public virtual void error(global::org.xml.sax.SAXParseException exception)
		{
			// Printing only, to standard error, lets parsing go on after a recoverable validation
			// error.
			global::java.lang.Throwable.instancehelper_printStackTrace(exception);
		}

		[System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			129,
			130,
			103
		})]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"org.xml.sax.SAXException"
		})]
		public virtual void fatalError(global::org.xml.sax.SAXParseException exception)
		{
			// Only printed; whether parsing continues after a fatal error is left to the parser.
			global::java.lang.Throwable.instancehelper_printStackTrace(exception);
		}

		[System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			128,
			162,
			103
		})]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"org.xml.sax.SAXException"
		})]
		public virtual void warning(global::org.xml.sax.SAXParseException exception)
		{
			// Warnings are treated the same way as errors: printed and not rethrown.
			global::java.lang.Throwable.instancehelper_printStackTrace(exception);
		}
	}
}
