using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A label whose text may hold emote tokens (ICC.EmotePicMgr's table). Each token is printed as
/// blank glyph cells, as many as its picture is wide, and a picture (CEmotePicMgr.GetEmpty) is put
/// over them, so trueSize counts the pictures. A picture never breaks across lines. The label is
/// laid out from its top-left corner, with the font size as its x scale, as UILabel measures.
/// </summary>
public class UIEmoteLabel : UILabel
{
	private string m_rText = string.Empty;
	private List<EmoteObject> m_Pics = new List<EmoteObject>();

	/// <summary>
	/// The text as given, tokens included.
	/// </summary>
	public new string text
	{
		get { return m_rText; }
		set { m_rText = value ?? string.Empty; Layout(); }
	}

	public new int lineWidth
	{
		get { return base.lineWidth; }
		set { base.lineWidth = value; Layout(); }
	}

	private void Layout()
	{
		FreePics();

		float fFontSize = transform.localScale.x;
		int iPerLine = ( base.lineWidth > 0 ) ? Mathf.Max( 1, Mathf.FloorToInt( base.lineWidth / fFontSize ) ) : 0;

		// The emote table comes from a bundle; until it is loaded the text is printed as it is.
		bool bEmote = ICC.EmotePicMgr.EmoteData != null;
		System.Text.StringBuilder Printed = new System.Text.StringBuilder();
		int iLine = 0;
		int iCol = 0;

		for ( int i = 0; i < m_rText.Length; i++ )
		{
			char c = m_rText[i];
			if ( c == '\n' )
			{
				Printed.Append( c );
				iLine++;
				iCol = 0;
				continue;
			}

			EmoteData Data = bEmote ? ICC.EmotePicMgr.CheckToken( m_rText, i, m_rText.Length ) : null;
			if ( Data == null )
			{
				if ( iPerLine > 0 && iCol == iPerLine )	{ iLine++; iCol = 0; }
				Printed.Append( c );
				iCol++;
				continue;
			}

			int iSize = EmoteData.GetSize( Data, (int)fFontSize );
			int iCells = Mathf.Max( 1, Mathf.CeilToInt( iSize / fFontSize ) );
			if ( iPerLine > 0 )
			{
				// A picture that does not fit the rest of the line starts the next one.
				if ( iCol > 0 && iCol + iCells > iPerLine )
				{
					Printed.Append( ' ', iPerLine - iCol );
					iCol = iPerLine;
				}
				if ( iCol == iPerLine )	{ iLine++; iCol = 0; }
			}

			PutPic( Data, iSize, iLine, iCol, iCells, fFontSize );
			Printed.Append( ' ', iCells );
			iCol += iCells;
			i += Data.Offset;
		}

		base.text = Printed.ToString();
	}

	private void PutPic( EmoteData Data, int iSize, int iLine, int iCol, int iCells, float fFontSize )
	{
		EmoteObject Pic = ICC.EmotePicMgr.GetEmpty();
		Vector3 Origin = transform.localPosition;

		Pic.transform.parent = transform.parent;
		Pic.transform.localScale = new Vector3( iSize, iSize, 1f );
		Pic.transform.localPosition = new Vector3( Origin.x + ( iCol + iCells / 2f ) * fFontSize,
		                                           Origin.y - ( iLine + 0.5f ) * fFontSize,
		                                           Origin.z - 1f );
		Pic.ImgScript.spriteName = Data.PicName;

		m_Pics.Add( Pic );
	}

	private void FreePics()
	{
		foreach ( EmoteObject Pic in m_Pics )
		{
			// Pictures destroyed with the scene are not given back.
			if ( Pic.transform != null )
				Pic.SetUsing( false );
		}
		m_Pics.Clear();
	}
}
