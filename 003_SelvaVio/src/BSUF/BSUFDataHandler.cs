/*
 * Reads and writes Bsuf objects as XML through XmlSerializer, and reads a BSufScript from a binary
 * file by passing a BinaryReader to its Parse method. Both load methods return null rather than
 * throwing when the path is empty, the file is missing or reading fails, but the save method
 * rethrows any error. Each method opens its own FileStream and closes it in a finally block.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace SelvaVio.BSUF
{
	public class BSUFDataHandler
	{
		public static Bsuf LoadBSUFData( string path )
		{
			Bsuf data = null;

			// An empty path or a missing file returns null before any stream is opened, so callers
			// must null-check the result.
			if( string.IsNullOrEmpty( path ) || !File.Exists( path ) )
			{
				return data;
			}

			XmlSerializer serializer	= null;

			FileStream fileStream		= null;

			try
			{
				serializer = new XmlSerializer( typeof(Bsuf) );
				
				fileStream = File.Open( path, FileMode.Open, FileAccess.Read );

				// If Deserialize throws, data is never assigned and stays null, so a malformed
				// file yields null instead of a partly filled object.
				data = (Bsuf)serializer.Deserialize( fileStream );
			}
			catch( Exception )
			{
			}
			finally
			{
				try
				{
					fileStream.Close();
					fileStream.Dispose();
				}
				catch( Exception )
				{
				}
				finally
				{
					serializer	= null;
					fileStream	= null;
				}
			}
			return data;
		}
		
		public static void SaveBSUFData( string path, Bsuf data )
		{
			if( data == null )
			{
				return;
			}
			if( string.IsNullOrEmpty( path ) )
			{
				return;
			}

			XmlSerializer serializer	= null;

			FileStream fileStream		= null;

			try
			{
				serializer	= new XmlSerializer( typeof(Bsuf) );
			
				// FileMode.Create replaces the content of an existing file at path, or creates the
				// file if it is absent.
				fileStream	= File.Open( path, FileMode.Create, FileAccess.ReadWrite );

				serializer.Serialize( fileStream, data );
			}
			catch( Exception )
			{
				// Unlike the loaders, errors here reach the caller, and the finally block still
				// closes the stream first.
				throw;
			}
			finally
			{
				try
				{
					fileStream.Close();
					fileStream.Dispose();
				}
				catch( Exception )
				{
				}
				finally
				{
					serializer	= null;
					fileStream	= null;
				}
			}
		}

		public static BSufScript LoadBsufDataScript( string path )
		{
			BSufScript data	= null;

			if( string.IsNullOrEmpty( path ) || !File.Exists( path ) )
			{
				return data;
			}

			FileStream fileStream		= null;

			BinaryReader reader			= null;

			try
			{
				fileStream	= File.Open( path, FileMode.Open, FileAccess.Read );

				reader		= new BinaryReader( fileStream );
				
				data		= new BSufScript();

				data.Parse( reader );
			}
			catch( Exception )
			{
				// Reset so that a script whose Parse failed part-way through is not returned half
				// filled.
				data = null;
			}
			finally
			{
				try
				{
					reader.Close();
				}
				catch( Exception )
				{
				}
				finally
				{
					reader = null;
				}

				try
				{
					fileStream.Close();
					fileStream.Dispose();
				}
				catch( Exception )
				{
				}
				finally
				{
					fileStream	= null;
				}

			}
			return data;
		}

	}
}
