/*
 * Builds a multi-page printout from queued shape descriptions and sends it to a System.Drawing
 * PrintDocument whose page unit is the millimetre. CPrintDoc keeps an ordered list of pages, with
 * at least one after construction or Clear; callers add shapes to CurrentPrintPage, call NewPage
 * to start another page, then call Print. Print resets the page counter and starts the print
 * engine, which raises PrintPage once per page. PrintPage sets the page unit, publishes the page's
 * Graphics through a static member, draws that page's tree of draw objects and elements, and
 * reports whether more pages follow. CPrinterDrawObject holds child draw objects and typed
 * elements; AddElement pairs an element ID with its parameter class, and each element keeps a
 * clone of those parameters. The printable area and the Graphics are static, so every document and
 * draw object in the process shares them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;


// ----------------------------------------------------------------------------
// CPrinterDotNet.cs コンポジット・クラス群の実体定義
//
//... パブリック(アプリケーション向け)公開クラス群 ...................................
//・プリント・ドキュメント          = public class CPrintDoc
//・プリント・ページ               = public class CPrintPage
//
//・プリンター・シェイプ描画オブジェクトのインスタンスを作成するためのファクトリ・クラス
//  = public class CPrinterDrawObject
//
//・プリンター基本グラフィック・シェイプ = public class CPrinterGraphicElement
//
//・プリンター・グラフィック描画をサポートするエレメントの種類
//  = PrinterGraphicElementID (Enum定数)
//
//・プリンターのグラフィック・エレメント描画パラメータ
//    = public class CPrinterGraphicElementBaseParameter
//           　|---- = public class CPrinterGraphicElementStringParameter
//           　|---- = public class CPrinterGraphicElementLineParameter
//           　|---- = public class CPrinterGraphicElementRectangleParameter
//           　|---- = public class CPrinterGraphicElementEllipseParameter
//           　|---- = public class CPrinterGraphicElementImageParameter
//           　|---- = public class CPrinterGraphicElementPolygonParameter
//           　|---- = public class CPrinterGraphicElementFillRectangleParameter
//           　\---- = public class CPrinterGraphicElementFillEllipseParameter
//           　\---- = public class CPrinterGraphicElementFillPolygonParameter
//
//
//・プリンターのグラフィック・エレメントに文字列を描画するエレメント
//    = public class CPrinterGraphicElementString : CPrinterGraphicElement
//
//・プリンターのグラフィック・エレメント描画パラメータ
//    = public class CPrinterGraphicElementStringParameter
//
//・プリンター・グラフィック・スキーマを描画する位置揃えの種類
//  = PrinterStringAlign (Enum定数)
//
//・プリンターのグラフィック・エレメントに直線を描画するエレメント
//    = public class CPrinterGraphicElementLine : CPrinterGraphicElement
//
//・プリンターのグラフィック・エレメントに直線を描画するエレメント
//    = public class CPrinterGraphicElementLineParameter
//
//・プリンターのグラフィック・エレメントに四角形を描画するエレメント
//    = public class CPrinterGraphicElementRectangle : CPrinterGraphicElement
//
//・プリンターのグラフィック・エレメントに四角形を描画するエレメント
//    = public class CPrinterGraphicElementRectangleParameter
//
//・プリンターのグラフィック・エレメントに楕円を描画するエレメント
//    = public class CPrinterGraphicElementEllipse : CPrinterGraphicElement
//
//・プリンターのグラフィック・エレメントに楕円を描画するエレメント
//    = public class CPrinterGraphicElementEllipseParameter
//
//・プリンターのグラフィック・エレメントに図形を描画するエレメント
//    = public class CPrinterGraphicElementImage : CPrinterGraphicElement
//
//・プリンターのグラフィック・エレメントに図形を描画するエレメント
//    = public class CPrinterGraphicElementImageParameter
//
//・プリンターのグラフィック・エレメントに多角形を描画するエレメント
//    = public class CPrinterGraphicElementPolygon : CPrinterGraphicElement
//
//・プリンターのグラフィック・エレメントに多角形を描画するエレメント
//    = public class CPrinterGraphicElementPolygonParameter
//
//・プリンターのグラフィック・エレメントに四角形を描画(塗りつぶし)するエレメント
//    = public class CPrinterGraphicElementFillRectangle : CPrinterGraphicElement
//
//・プリンターのグラフィック・エレメントに四角形を描画(塗りつぶし)するエレメント
//    = public class CPrinterGraphicElementFillRectangleParameter
//
namespace EVDARIA.Printer
{
	// -------------------------------------------------------------------------------------------------------
	// 1.印刷ドキュメントを管理するクラス
	// -------------------------------------------------------------------------------------------------------
	public class CPrintDoc
	{
		/// <summary>
		/// The .NET print engine; its PrintPage event is wired to PrintPage below, and its
		/// PrinterSettings supply the paper size that becomes the shared DrawingRect.
		/// </summary>
		private PrintDocument m_PrDoc;        // C#の.NetのプリンターDocumentを利用する
		/// <summary>
		/// Pages in print order; the last entry is the one CurrentPrintPage returns, so it is the
		/// page callers are filling.
		/// </summary>
		private List<CPrintPage> m_PageList;  // 印刷ページコレクション変数
		/// <summary>
		/// Number given to the most recent page; pages are numbered from 1, so after each
		/// successful AddPage it equals the page count.
		/// </summary>
		private int m_nCurrPageNo;            // 現在の作成ページ数
		/// <summary>
		/// Index of the next page to print; it is -1 outside a print run so a stray PrintPage event
		/// draws nothing, Print sets it to 0, and each printed page advances it by one.
		/// </summary>
		private int m_nPrintPageIndex;        // 印刷ページカウント

		// ---------------------------------------------------------------------------
		// Constructor Listing
		//・public CPrintDoc();                // CPrintDocのインスタンスを作成する
		//
		// Constructor Definition
		// ---------------------------------------------------------------------------
		// CPrintDocのインスタンスを作成する
		// ---------------------------------------------------------------------------
		public CPrintDoc()
		{
			// Any exception is swallowed here, leaving the object partly built; if m_PrDoc stays
			// null, Print later reports it by returning false.
			try
			{
				m_PageList = new List<CPrintPage>();

				m_nCurrPageNo = 0;
				m_nPrintPageIndex = -1;

				// Starting with page 1 means CurrentPrintPage has a page to return on a fresh
				// document.
				AddPage();

				m_PrDoc = new System.Drawing.Printing.PrintDocument();
				if (m_PrDoc != null)
				{
					//非同期の関係の対応
					//PrintPageイベントを、PrintPageメソッドで実装する
					m_PrDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintPage);

					// 標準プリンタのデフォルト・ページサイズを設定する
					float fWidth = m_PrDoc.PrinterSettings.DefaultPageSettings.PaperSize.Width * 0.254f;
					// PaperSize is in hundredths of an inch and 0.254 mm is one hundredth of an
					// inch, so this converts to millimetres: A4 given as 827 x 1169 becomes about
					// 210.1 x 296.9 mm.
					float fHeight = m_PrDoc.PrinterSettings.DefaultPageSettings.PaperSize.Height * 0.254f;
					// In landscape the paper's width and height swap so the drawing area is wider
					// than tall; A4 then becomes about 296.9 x 210.1 mm.
					if (m_PrDoc.PrinterSettings.DefaultPageSettings.Landscape == true)
					{
						fWidth = m_PrDoc.PrinterSettings.DefaultPageSettings.PaperSize.Height * 0.254f;
						fHeight = m_PrDoc.PrinterSettings.DefaultPageSettings.PaperSize.Width * 0.254f;
					}
					// DrawingRect is static, so this size holds for all pages of all documents
					// until another document or the PrinterSettings setter replaces it.
					CPrintPage.DrawingRect = new RectangleF(0, 0, fWidth, fHeight);
				}

			}
			catch
			{
			}
		}

		// ---------------------------------------------------------------------------
		// 印刷用ドキュメントをクリアする
		// ---------------------------------------------------------------------------
		public void Clear()
		{
			// Returns the document to its freshly built state: one empty page numbered 1 and no
			// print run in progress.
			try
			{
				if (m_PageList != null)
				{
					m_PageList.Clear();
				}
				m_nCurrPageNo = 0;
				m_nPrintPageIndex = -1;

				// Re-adding the first page keeps the rule that CurrentPrintPage always has a page
				// to return after Clear.
				AddPage();
			}
			catch
			{
			}
		}

		// ---------------------------------------------------------------------------
		// 印刷用ドキュメントの新しいページを追加する
		// ---------------------------------------------------------------------------
		public void NewPage()
		{
			// The new page becomes CurrentPrintPage; earlier pages keep whatever was added to
			// them.
			AddPage();
		}


		// ---------------------------------------------------------------------------
		// 印刷する
		//     戻り値                         ＝ 印刷の成功の可否
		// ---------------------------------------------------------------------------
		public bool Print()
		{
			// Returns false when the print engine throws, including any exception rethrown from
			// PrintPage, or when no PrintDocument exists; otherwise it returns true.
			try
			{
				// Printing always starts from the first page, so calling Print again prints the
				// same pages once more.
				m_nPrintPageIndex = 0;

				if (m_PrDoc != null)
				{
					// Print文を呼んだら、非同期処理として
					// PrintPageイベントが起きるようになる
					// このイベントはPrintPageメソッドで実装しているので
					// プリント命令が実現する
					// A printer or page that fails throws out of PrintDocument.Print.
					m_PrDoc.Print();
				}
			}
			catch
			{
				// Also reached when PrintPage rethrows an error raised while drawing a page.
				return false;
			}
			// True only when a PrintDocument existed and its Print call returned without throwing.
			return (m_PrDoc != null);
		}

		// ---------------------------------------------------------------------------
		// プロパティ
		// ---------------------------------------------------------------------------
		// 最後に作成した印刷用ページを取得する
		// (無い場合は、Nullを返す)
		public CPrintPage CurrentPrintPage
		{
			get
			{
				try
				{
					// Returns the page added most recently by the constructor, Clear or NewPage,
					// or null when the list is missing or empty.
					return (m_PageList != null && m_PageList.Count > 0) ? m_PageList[m_PageList.Count - 1] : null;
				}
				catch
				{
					return null;
				}
			}
		}

		// プリンター設定値を取得・設定する
		public PrinterSettings PrinterSettings
		{
			get
			{
				if (m_PrDoc == null)
				{
					return null;
				}
				else
				{
					// A clone is returned, so changes to it have no effect until they are assigned
					// back through the setter.
					return (PrinterSettings)m_PrDoc.PrinterSettings.Clone();    // コピーを渡す
				}
			}
			set
			{
				try
				{
					if (value != null && m_PrDoc != null)
					{
						// The value is cloned so later changes to the caller's object do not reach
						// this document; a null value is ignored and changes nothing.
						m_PrDoc.PrinterSettings = (PrinterSettings)value.Clone();   // コピーを渡す

						// 標準プリンタのデフォルト・ページサイズを設定する
						float fWidth = m_PrDoc.PrinterSettings.DefaultPageSettings.PaperSize.Width * 0.254f;
						float fHeight = m_PrDoc.PrinterSettings.DefaultPageSettings.PaperSize.Height * 0.254f;
						if (m_PrDoc.PrinterSettings.DefaultPageSettings.Landscape == true)
						{
							fWidth = m_PrDoc.PrinterSettings.DefaultPageSettings.PaperSize.Height * 0.254f;
							fHeight = m_PrDoc.PrinterSettings.DefaultPageSettings.PaperSize.Width * 0.254f;
						}
						// As in the constructor, the new paper size in millimetres, swapped for
						// landscape, replaces the shared DrawingRect that all pages see.
						CPrintPage.DrawingRect = new RectangleF(0, 0, fWidth, fHeight);
					}
				}
				catch
				{
				}
			}
		}

		// 描画枠線のオン・オフ（枠線描画の基本フラグ）
		public bool bDrawFrame
		{
			get
			{
				// Forwards to the static flag on CPrintPage, so the setting holds for every page
				// of every document, not just this one.
				return CPrintPage.bDrawFrame;
			}
			set
			{
				CPrintPage.bDrawFrame = value;
			}
		}

		// ---------------------------------------------------------------------------
		// ページを追加する
		// ---------------------------------------------------------------------------
		private void AddPage()
		{
			try
			{
				// The new page gets the next number: with two pages already present it is numbered
				// 3.
				CPrintPage NewPage = new CPrintPage(m_nCurrPageNo + 1);
				if (NewPage != null)
				{
					// The counter moves only after the page is built, so a failed construction
					// leaves both the numbering and the list unchanged.
					m_nCurrPageNo++;
					m_PageList.Add(NewPage);
				}
			}
			catch
			{
			}
		}

		// ---------------------------------------------------------------------------
		// 印刷用ページをプリンターに印刷する
		// ---------------------------------------------------------------------------
		private void PrintPage(object Sender, PrintPageEventArgs e)
		{
			// Called by the print engine once per page while m_PrDoc.Print() runs; HasMorePages
			// set here decides whether the engine calls again.
			try
			{
				// ページ・ユニットをミリに指定する
				e.Graphics.PageUnit = GraphicsUnit.Millimeter;
				// Mono's libgdiplus takes pen widths and text positions in printer points whatever the
				// page unit; there the page is in points, scaled so that a unit is still a millimetre
				// (set anew on each page, as Mono hands every page the same Graphics).
				if (Type.GetType("Mono.Runtime") != null)
				{
					e.Graphics.PageUnit = GraphicsUnit.Point;
					// The Graphics is shared across pages, so without this reset the scale from
					// the previous page would compound, 2.835 becoming about 8.04 on the second
					// page.
					e.Graphics.ResetTransform();
					// 72 points per inch over 25.4 mm per inch is about 2.835 points per
					// millimetre, so a coordinate of 10 lands 28.35 points, that is 10 mm, from
					// the origin.
					e.Graphics.ScaleTransform(72 / 25.4f, 72 / 25.4f);
				}
				// 描画クラスで使用するように設定する
				CPrintPage.Graph = e.Graphics;

				// プリンター設定制御
				if (m_PrDoc == null || m_nPrintPageIndex < 0 || m_nPrintPageIndex >= m_PageList.Count)
				{
					// 何もしないで終了する
					e.HasMorePages = false;
					// Reached when Print was not called first (index -1) or the index has passed
					// the last page; this page prints blank and the run ends.
					return;
				}

				// 印刷ページを取得して印刷を行う
				CPrintPage Page = m_PageList[m_nPrintPageIndex];
				// A null entry in the list is skipped but still counts as a page and still
				// advances the index.
				if (Page != null)
				{
					Page.Draw();    // ページを印刷する
				}

				// 次のページが無いかチェックする
				e.HasMorePages = (m_nPrintPageIndex < (m_PageList.Count - 1));
				// Advanced after HasMorePages is computed from the page just printed: with 3
				// pages, the calls at index 0 and 1 report true and the call at index 2 reports
				// false.
				m_nPrintPageIndex++;

			}
			catch
			{
				// Print reports the failed page.
				throw;
			}
		}

	}


	//-------------------------------------------------------------------------------------------------------
	// 2.印刷描画オブジェクトを管理するクラス
	//　※印刷で利用する各グラフィック・エレメントを含むView相当なオブジェクトの管理クラス
	//      （使う際は"CPrinterDrawObject"のインスタンスを作成して使用するだけ）
	//-------------------------------------------------------------------------------------------------------
		// プリンターのグラフイック描画を行うためのクラス

	public class CPrinterDrawObject
	{
		/// <summary>
		/// Shapes owned by this object, drawn in insertion order; each element holds its own clone
		/// of the parameters it was created from.
		/// </summary>
		protected List<CPrinterGraphicElement> m_ElementList;    // グラフィック・エレメント描画用の配列
		/// <summary>
		/// Child draw objects drawn before this object's own elements; each child may hold children
		/// of its own, forming a tree that Draw walks depth first.
		/// </summary>
		protected List<CPrinterDrawObject> m_DrawObjectList;     // 描画オブジェクト（ベースオブジェクトもコレクションできるように）を管理する


		/// <summary>
		/// Static, so one rectangle is shared by every instance; CPrintDoc sets it to the paper
		/// size in millimetres whenever printer settings are applied.
		/// </summary>
		protected static RectangleF m_DrawingRect = new RectangleF(0, 0, 0, 0); // 印刷で表現される枠の座標（全体で保持できるように静的メンバに設定）
		/// <summary>
		/// Graphics of the page being printed, set by CPrintDoc.PrintPage through the Graph
		/// property before each page is drawn; elements are drawn only while it is not null.
		/// </summary>
		protected static Graphics m_Graph = null;                // 描画メソッドなので静的メンバに設定

		// ---------------------------------------------------------------------------
		// Constructor Listing
		//・public CPrinterDrawObject();      // コンストラクタで初期化
		//
		// Constructor Definition
		// ---------------------------------------------------------------------------
		public CPrinterDrawObject()
		{
			// エレメント・コレクションの作成
			m_ElementList = new List<CPrinterGraphicElement>();
			// 描画オブジェクト・コレクションの作成
			m_DrawObjectList = new List<CPrinterDrawObject>();
		}

		// ---------------------------------------------------------------------------
		// エレメント・コレクションにグラフィック・エレメント描画を追加する
		// 　・ElementID                     = 描画するエレメント定義
		// 　・Parameter           　　　　　 = エレメントの描画パラメータ
		//
		//     戻り値                         ＝ 追加の成功の可否
		// ---------------------------------------------------------------------------
		public bool AddElement(PrinterGraphicElementID ElementID, object Parameter)
		{
			if (m_ElementList == null)
			{
				return false;
			}

			// エレメント要素の初期化をするためにヌルに設定する
			CPrinterGraphicElement AddedElement = null;

			// 種類別で作成するエレメントを振り分ける
			switch (ElementID)
			{
				// Each case builds an element only when Parameter is the matching parameter class;
				// a mismatched or null Parameter leaves AddedElement null and the call returns
				// false without adding anything.
				case PrinterGraphicElementID.String:				// テキスト描画エレメント
					if (Parameter is CPrinterGraphicElementStringParameter)
					{
						AddedElement = new CPrinterGraphicElementString(Parameter);
					}
					break;
				case PrinterGraphicElementID.Line:					// 線描画エレメント
					if (Parameter is CPrinterGraphicElementLineParameter)
					{
						AddedElement = new CPrinterGraphicElementLine(Parameter);
					}
					break;
				case PrinterGraphicElementID.Rectangle:				// 四角形描画エレメント
					if (Parameter is CPrinterGraphicElementRectangleParameter)
					{
						AddedElement = new CPrinterGraphicElementRectangle(Parameter);
					}
					break;
				case PrinterGraphicElementID.Ellipse:				// 楕円描画エレメント
					if (Parameter is CPrinterGraphicElementEllipseParameter)
					{
						AddedElement = new CPrinterGraphicElementEllipse(Parameter);
					}
					break;
				case PrinterGraphicElementID.Image:                 // 図形描画エレメント
					if (Parameter is CPrinterGraphicElementImageParameter)
					{
						AddedElement = new CPrinterGraphicElementImage(Parameter);
					}
					break;
				case PrinterGraphicElementID.Polygon:				// 多角形描画エレメント
					if (Parameter is CPrinterGraphicElementPolygonParameter)
					{
						AddedElement = new CPrinterGraphicElementPolygon(Parameter);
					}
					break;
				case PrinterGraphicElementID.FillRectangle:			// 四角形描画エレメント
					if (Parameter is CPrinterGraphicElementFillRectangleParameter)
					{
						AddedElement = new CPrinterGraphicElementFillRectangle(Parameter);
					}
					break;
				case PrinterGraphicElementID.FillEllipse:			// 楕円描画エレメント
					if (Parameter is CPrinterGraphicElementFillEllipseParameter)
					{
						AddedElement = new CPrinterGraphicElementFillEllipse(Parameter);
					}
					break;
				case PrinterGraphicElementID.FillPolygon:			// 多角形描画エレメント
					if (Parameter is CPrinterGraphicElementFillPolygonParameter)
					{
						AddedElement = new CPrinterGraphicElementFillPolygon(Parameter);
					}
					break;
				// An ID with no case, such as None, adds nothing and the method returns false.
				default:
					// サポートしていなければ作らない
					break;
			}

			// エレメント群にエレメント要素を追加する
			if (AddedElement != null)
			{
				// The element classes shown here clone Parameter in their constructors, so
				// changing the caller's parameter object afterwards does not change what prints.
				m_ElementList.Add(AddedElement);
			}
			else
			{
				return false;
			}
			return true;
		}

		// ---------------------------------------------------------------------------
		// 描画オブジェクト・コレクションに描画オブジェクト描画を追加する
		//     戻り値                         ＝ 追加した位置（Indexの値）
		// ---------------------------------------------------------------------------
		public int AddDrawObject()
		{
			if (m_DrawObjectList == null)
			{
				return -1;
			}

			// 初期化
			CPrinterDrawObject AddedObject = new CPrinterDrawObject();

			if (AddedObject != null)
			{
				// 描画オブジェクト要素群にグラフィック・オブジェクトを追加する
				m_DrawObjectList.Add(AddedObject);

				// The returned index points into DrawObjectList, where the caller fetches the new
				// child to add elements to it; with two children already present it returns 2.
				return (m_DrawObjectList.Count - 1);
			}
			else
			{
				return -1;
			}
		}

		// ---------------------------------------------------------------------------
		// エレメント・コレクションを各グラフィック・エレメントの種類別に描画する
		// ---------------------------------------------------------------------------
		public virtual void Draw()
		{
			// Children are drawn first and this object's elements afterwards, so the elements
			// paint over anything the children drew at the same place.
			try
			{
				// プリンター用の描画オブジェクト要素群を描画する
				if (m_DrawObjectList != null)
				{
					// Each child repeats the same order for its own children and elements, so the
					// whole tree is drawn depth first.
					foreach (CPrinterDrawObject Obj in m_DrawObjectList)
					{
						if (Obj != null)
						{
							Obj.Draw();
						}
					}
				}
				// プリンター用のグラフィック・エレメント要素群を描画する
				if (m_ElementList != null && m_Graph != null)
				{
					// Elements draw in the order they were added, so a later element covers an
					// earlier one where they overlap.
					foreach (CPrinterGraphicElement Element in m_ElementList)
					{
						if (Element != null)
						{
							Element.Draw(m_Graph);
						}
					}
				}
			}
			catch
			{
			}
		}

		// ---------------------------------------------------------------------------
		// Dot(px)-mmの単位変換の関数
		// Ex）
		// 引数:  1000 -> 戻り値: 254 等へ変換する
		// ---------------------------------------------------------------------------
		public double PixelToMillimeter(Graphics Graph, int nPixel, bool bCoordX)
		{
			try
			{
				// Divides by dots per inch and multiplies by 25.4 mm per inch: 1000 px at 100 dpi
				// gives 1000 / 100 * 25.4 = 254 mm.
				double dDpi = bCoordX ? Graph.DpiX : Graph.DpiY;
				return (Graph != null) ? ((nPixel / dDpi) * 25.4) : 0;
			}
			catch
			{
				// Any exception from the Graphics yields 0.
				return 0;
			}
		}

		// ---------------------------------------------------------------------------
		// mm-Dot(px)の単位変換の関数
		// Ex）
		// 引数:  254 -> 戻り値:  1000 等へ変換する
		// ---------------------------------------------------------------------------
		public int MillimeterToPixel(Graphics Graph, double dMM, bool bCoordX)
		{
			try
			{
				// The int cast truncates rather than rounds: 10 mm at 300 dpi is 118.11 px and
				// returns 118.
				double dDpi = bCoordX ? Graph.DpiX : Graph.DpiY;
				return (Graph != null) ? (int)(dMM * dDpi / 25.4) : 0;
			}
			catch
			{
				return 0;
			}
		}

		// ---------------------------------------------------------------------------
		// 印刷で表現される印刷ページ内枠の座標を取得・設定する
		// ---------------------------------------------------------------------------
		public static RectangleF DrawingRect
		{
			get
			{
				return m_DrawingRect;
			}
			set
			{
				// Setting it here changes the printable area for every draw object and page at
				// once.
				m_DrawingRect = value;
			}
		}
		// 印刷で表現するグラフィック（描画先のGdiの対象）を設定する
		public static Graphics Graph
		{
			set
			{
				// There is no getter; elements receive the Graphics as the argument of their Draw
				// rather than reading it back.
				m_Graph = value;
			}
		}
		// 描画オブジェクト要素を取得する
		public List<CPrinterDrawObject> DrawObjectList
		{
			get
			{
				// The live list is returned, not a copy, so adding or removing through it changes
				// what Draw visits.
				return m_DrawObjectList;
			}
		}

	}


	// -------------------------------------------------------------------------------------------------------
	// 3.印刷に利用するグラフィック・エレメントのコレクションを管理するクラス
	//-------------------------------------------------------------------------------------------------------

		// ---------------------------------------------------------------------------
		// グラフ描画の種類をIDで定義する
		// ---------------------------------------------------------------------------
	public enum PrinterGraphicElementID
	{
		/// <summary>
		/// Default ID of the abstract base class; AddElement has no case for it, so it can never be
		/// added.
		/// </summary>
		None = -1,			// サポートしていない
		String = 0,			// テキスト描画エレメント群
		Line = 1,			// 線描画エレメント群
		Rectangle = 2,		// 四角形描画エレメント群
		Ellipse = 3,		// 円形描画エレメント群
		Image = 4,			// 図形描画エレメント群
		Polygon = 5,		// 凡例図形描画エレメント群
		FillRectangle = 6,	// 四角形描画エレメント群
		FillEllipse = 7,	// 円形描画エレメント群
		FillPolygon = 8		// 凡例図形描画エレメント群
	}

		// ---------------------------------------------------------------------------
		// 印刷用グラフィック・エレメント
		//   ・文字列
		//   ・直線
		//   ・矩形
		//   ・円
		//   ・図形
		//   ・凡例図形
		//
		// キャンパス装飾用グラフィック・エレメント
		//   ・四角形
		//   ・円
		//   ・凡例図形
		// ---------------------------------------------------------------------------

	//コンポジット・グラフィック・エレメント用の基底定義クラス
	public abstract class CPrinterGraphicElement
	{
		/// <summary>
		/// Each subclass constructor sets its own kind; the base constructor leaves it as None.
		/// </summary>
		public PrinterGraphicElementID m_ID;   // 基本エレメントは、IDのみ指定
		/// <summary>
		/// Each subclass draws its stored parameters on the Graphics it is given and does nothing
		/// when the Graphics or a needed parameter is missing.
		/// </summary>
		public abstract void Draw(Graphics Graph);

		public CPrinterGraphicElement()
		{
			m_ID = PrinterGraphicElementID.None;
		}
	}

	//----------------------------
	// 文字列のパラメータ定義クラス
	//----------------------------
	public class CPrinterGraphicElementStringParameter
	{
		public String m_stText;      // 文字列
		public float m_fPosX1;       // X位置１（左端＜デフォルト＞）
		/// <summary>
		/// Right edge of the area, read only for Center alignment; the single-X constructors set it
		/// to 0.
		/// </summary>
		public float m_fPosX2;       // X位置２（右端）

		public float m_fPosY;        // Y位置
		public PrinterStringAlign m_Align;     // 描画する文字の位置揃え定義
		/// <summary>
		/// The font size is in the font's own unit, points for this default, and is not affected by
		/// the millimetre page unit used for positions.
		/// </summary>
		public Font m_TextFont;      // 描画するのに使うフォント（デフォルトは Arial 10pt）
		public Brush m_TextBrush;	// ブラシ描画色（デフォルトはBlack）

		public CPrinterGraphicElementStringParameter()
		{
			// Gives empty text at 0,0, left-aligned, Arial 10 in black; Clone starts from this and
			// then overwrites every field.
			m_stText = "";
			m_fPosX1 = m_fPosX2 = m_fPosY = 0;
			m_Align = PrinterStringAlign.Left;
			m_TextFont = new Font("Arial", 10.0F);
			m_TextBrush = Brushes.Black;
		}
		public CPrinterGraphicElementStringParameter(String stText, float fPosX, float fPosY, PrinterStringAlign Align, Font TextFont = null)
		{
			m_stText = stText;

			m_fPosX1 = fPosX;
			m_fPosX2 = 0;

			m_fPosY = fPosY;
			m_Align = Align;
			// With a single X only Left and Right make sense; Center needs both edges, so it falls
			// back to Left here.
			if (m_Align != PrinterStringAlign.Left && m_Align != PrinterStringAlign.Right)
			{
				m_Align = PrinterStringAlign.Left;
			}
			if (TextFont == null)
			{
				m_TextFont = new Font("Arial", 10.0F);
			}
			else
			{
				// The font is cloned so the caller remains free to change or dispose its own font
				// afterwards.
				m_TextFont = (Font)TextFont.Clone();
			}
			m_TextBrush = Brushes.Black;
		}
		public CPrinterGraphicElementStringParameter(String stText, float fPosX, float fPosY, PrinterStringAlign Align, Font TextFont, Color TextColor)
		{
			m_stText = stText;

			m_fPosX1 = fPosX;
			m_fPosX2 = 0;

			m_fPosY = fPosY;
			m_Align = Align;
			if (m_Align != PrinterStringAlign.Left && m_Align != PrinterStringAlign.Right)
			{
				m_Align = PrinterStringAlign.Left;
			}
			if (TextFont == null)
			{
				m_TextFont = new Font("Arial", 10.0F);
			}
			else
			{
				m_TextFont = (Font)TextFont.Clone();
			}
			// Unlike the shared black default, this brush is a new SolidBrush belonging to the
			// parameter object.
			m_TextBrush = new SolidBrush(TextColor);
			if (m_TextBrush == null)
			{
				m_TextBrush = Brushes.Black;
			}
		}

		public CPrinterGraphicElementStringParameter(String stText, float fPosLX, float fPosRX, float fPosY, Font TextFont = null)
		{
			m_stText = stText;

			m_fPosX1 = fPosLX;
			m_fPosX2 = fPosRX;

			m_fPosY = fPosY;
			// Two edges always mean centring between them; these constructors take no alignment
			// argument.
			m_Align = PrinterStringAlign.Center;
			if (TextFont == null)
			{
				m_TextFont = new Font("Arial", 10.0F);
			}
			else
			{
				m_TextFont = (Font)TextFont.Clone();
			}
			m_TextBrush = Brushes.Black;
		}
		public CPrinterGraphicElementStringParameter(String stText, float fPosLX, float fPosRX, float fPosY, Font TextFont, Color TextColor)
		{
			m_stText = stText;

			m_fPosX1 = fPosLX;
			m_fPosX2 = fPosRX;

			m_fPosY = fPosY;
			m_Align = PrinterStringAlign.Center;
			if (TextFont == null)
			{
				m_TextFont = new Font("Arial", 10.0F);
			}
			else
			{
				m_TextFont = (Font)TextFont.Clone();
			}
			m_TextBrush = new SolidBrush(TextColor);
			if (m_TextBrush == null)
			{
				m_TextBrush = Brushes.Black;
			}
		}

		// クローンを実現するメソッドを定義して使いやすくする
		public CPrinterGraphicElementStringParameter Clone()
		{
			CPrinterGraphicElementStringParameter Clone = new CPrinterGraphicElementStringParameter();
			if (Clone != null)
			{
				Clone.m_stText = m_stText;
				Clone.m_fPosX1 = m_fPosX1;
				Clone.m_fPosX2 = m_fPosX2;
				Clone.m_fPosY = m_fPosY;
				Clone.m_Align = m_Align;
				// Font and brush are cloned too, so the copy shares no GDI objects with the source
				// parameter.
				Clone.m_TextFont = (Font)m_TextFont.Clone();
				Clone.m_TextBrush = (Brush)m_TextBrush.Clone();
			}

			return Clone;
		}

	}
		// ---------------------------------------------------------------------------
		// 印刷・描画文字列の位置揃え定義
		// ---------------------------------------------------------------------------
	public enum PrinterStringAlign
	{
		/// <summary>
		/// Numerically Left is 0, Center 1 and Right 2, although they are declared in a different
		/// order.
		/// </summary>
		Left = 0,		// 左詰め（基本拡張印刷エレメント／Xの設定はm_fPosX1）
		Right = 2,		// 右詰め（基本拡張印刷エレメント／Xの設定はm_fPosX1）
		Center = 1		// 中央(央／Xの設定はm_fPosX1～m_fPosX2を対象とした中央揃え)
	}

	//----------------------------
	// 文字列描画クラス（１個分）
	//----------------------------
	public class CPrinterGraphicElementString : CPrinterGraphicElement
	{
		private CPrinterGraphicElementStringParameter m_Parameter;
		// Mono's libgdiplus places text in world units whatever the page unit, takes a font's size
		// in 1/96 inch and rounds measures to whole units: there text is drawn and measured in
		// units of 1/96 inch of the millimetres that PrintPage sets up.
		private static readonly float m_fTextUnit = (Type.GetType("Mono.Runtime") != null) ? 25.4f / 96 : 1;

		/// <summary>
		/// An element built this way has no parameters, so its Draw never paints anything.
		/// </summary>
		public CPrinterGraphicElementString()
		{
			m_ID = PrinterGraphicElementID.String;
			m_Parameter = null;
		}
		public CPrinterGraphicElementString(Object Parameter)
		{
			m_ID = PrinterGraphicElementID.String;
			m_Parameter = null;

			// A parameter of any other type leaves m_Parameter null, and Draw then draws nothing.
			if (Parameter is CPrinterGraphicElementStringParameter)
			{
				m_Parameter = (((CPrinterGraphicElementStringParameter)Parameter)).Clone();
			}

		}

		// 文字列をGdiオブジェクトを使って描画するオーバーライドメソッド
		public override void Draw(Graphics Graph)
		{
			if (Graph != null && m_Parameter != null
				&& m_Parameter.m_TextFont != null && m_Parameter.m_TextBrush != null)
			{
				// 描画オブジェクトの左位置（指定にX1を使う）
				float tempStartPosX = m_Parameter.m_fPosX1;

				// 文字の揃え方に対応して描画をする
				switch (m_Parameter.m_Align)
				{
					case PrinterStringAlign.Right:		// 右詰め
						// Right alignment treats X1 as the right edge: X1 of 100 with text 30 mm
						// wide starts at 70.
						tempStartPosX = GetStartPosAlignRight(Graph, m_Parameter.m_stText, m_Parameter.m_fPosX1);
						break;
					case PrinterStringAlign.Center:		// 中央揃え
						// Edges 20 and 120 with text 30 mm wide give a start of 55, leaving 35 mm
						// on each side.
						tempStartPosX = GetStartPosAlignCenter(Graph, m_Parameter.m_stText, m_Parameter.m_fPosX1, m_Parameter.m_fPosX2);
						break;
					default:							// 左詰め（tempStartPosX初期化値を尊重）
						break;
				}
				try
				{
					// A negative start, whether -1 from a failed measure or text that would begin
					// left of 0, skips drawing: right-aligning 30 mm of text at X1 = 10 gives -20
					// and nothing prints.
					if (tempStartPosX >= 0)
					{
						// 文字列をGdiオブジェクトで描画する
						GraphicsState State = Graph.Save();
						// Scaling by m_fTextUnit while dividing the coordinates by it keeps the
						// text at the same millimetre position: on Mono, X of 50 becomes about 189
						// units, scaled back to 50 mm; on .NET the factor is 1 and nothing
						// changes.
						Graph.ScaleTransform(m_fTextUnit, m_fTextUnit);
						Graph.DrawString(m_Parameter.m_stText, m_Parameter.m_TextFont, m_Parameter.m_TextBrush, tempStartPosX / m_fTextUnit, m_Parameter.m_fPosY / m_fTextUnit);
						// Restoring the saved state removes the scale so later elements draw in
						// plain millimetres again.
						Graph.Restore(State);
					}
				}
				catch
				{
				}
			}

		}

		// ---------------------------------------------------------------------------
		// 描画先のGdiのオブジェクトとフォントの情報で指定したテキスト幅を取得する
		// ---------------------------------------------------------------------------
		public static float GetTextLength(String stText, Graphics Graph, Font TextFont)
		{
			if (Graph == null || TextFont == null)
			{
				return -1;
			}

			// Multiplying by m_fTextUnit turns the measure into millimetres on both runtimes; -1
			// signals a missing Graphics or font, and callers treat any negative value as failure.
			return Graph.MeasureString(stText, TextFont).Width * m_fTextUnit;
		}
		// ---------------------------------------------------------------------------
		// 描画先のGdiのオブジェクトとフォントの情報で指定したテキスト高さを取得する
		// ---------------------------------------------------------------------------
		public static float GetTextHeight(String stText, Graphics Graph, Font TextFont)
		{
			if (Graph == null || TextFont == null)
			{
				return -1;
			}


			// Scaled into millimetres the same way as the width; the alignment code here uses only
			// the width.
			return Graph.MeasureString(stText, TextFont).Height * m_fTextUnit;
		}

		// ---------------------------------------------------------------------------
		// 文字列を右詰めする座標開始位置を取得する
		// ---------------------------------------------------------------------------
		private float GetStartPosAlignRight(Graphics Graph, String stText, float fPosX)
		{
			if (Graph != null && m_Parameter != null && m_Parameter.m_TextFont != null)
			{
				float fTextLength = GetTextLength(stText, Graph, m_Parameter.m_TextFont);
				if (fTextLength < 0)
				{
					return -1;
				}
				else
				{
					// May be negative when the text is wider than the space left of X1; Draw then
					// skips the string.
					return (fPosX - fTextLength);
				}
			}
			return -1;
		}
		// ---------------------------------------------------------------------------
		// 文字列を中央揃えする座標開始位置を取得する
		// ---------------------------------------------------------------------------
		private float GetStartPosAlignCenter(Graphics Graph, String stText, float fPosLX, float fPosRX)
		{
			if (Graph != null && m_Parameter != null && m_Parameter.m_TextFont != null)
			{
				float fTextLength = GetTextLength(stText, Graph, m_Parameter.m_TextFont);
				if (fTextLength < 0)
				{
					return -1;
				}
				else
				{
					// 領域幅がテキスト長分を超えているか判定
					if ((fPosRX - fPosLX) > fTextLength)
					{
						// 左位置 + （領域幅 - テキスト幅）／２で指定して中央位置を指定する
						return (fPosLX + (fPosRX - fPosLX - fTextLength) / 2f);
					}
					else
					{
						// When the text is as wide as the area or wider, it starts at the left
						// edge and may run past the right edge.
						return fPosLX;
					}
				}
			}
			return -1;
		}
	}

	//----------------------------
	// 線のパラメータ定義クラス
	//----------------------------
	public class CPrinterGraphicElementLineParameter
	{
		public PointF m_fPos1;     // 線の始点
		public PointF m_fPos2;     // 線の終点
		/// <summary>
		/// Holds the colour and the width; the width is in page units, which are millimetres while
		/// printing.
		/// </summary>
		public System.Drawing.Pen m_Pen;    // 線の太さ

		public CPrinterGraphicElementLineParameter()
		{
			m_fPos1 = new PointF(0, 0);
			m_fPos2 = new PointF(0, 0);
			// Pen(Color) has width 1, so these defaults draw a full 1 mm line under the millimetre
			// page unit.
			m_Pen = new System.Drawing.Pen(Color.Black);
		}
		public CPrinterGraphicElementLineParameter(float fPosX1, float fPosY1, float fPosX2, float fPosY2)
		{
			m_fPos1 = new PointF(fPosX1, fPosY1);
			m_fPos2 = new PointF(fPosX2, fPosY2);
			m_Pen = new System.Drawing.Pen(Color.Black);
		}
		/// <summary>
		/// nPenWidth counts hundredths of an inch: 1 gives a 0.254 mm pen and 4 gives 1.016 mm,
		/// much thinner than the 1 mm pen the constructors without a width use.
		/// </summary>
		public CPrinterGraphicElementLineParameter(float fPosX1, float fPosY1, float fPosX2, float fPosY2, Color LineColor, int nPenWidth = 1)
		{
			m_fPos1 = new PointF(fPosX1, fPosY1);
			m_fPos2 = new PointF(fPosX2, fPosY2);
			// ミリ指定を分かりやすくしたのでDotにする
			m_Pen = new System.Drawing.Pen(LineColor, nPenWidth * 0.254f);
		}

		// クローンを実現するメソッドを定義して使いやすくする
		public CPrinterGraphicElementLineParameter Clone()
		{
			// Copies both points and clones the pen, so the copy shares no pen with the source.
			CPrinterGraphicElementLineParameter Clone = new CPrinterGraphicElementLineParameter();
			if (Clone != null)
			{
				Clone.m_fPos1.X = m_fPos1.X;
				Clone.m_fPos1.Y = m_fPos1.Y;
				Clone.m_fPos2.X = m_fPos2.X;
				Clone.m_fPos2.Y = m_fPos2.Y;
				Clone.m_Pen = (Pen)m_Pen.Clone();
			}
			return Clone;
		}
	}

	//----------------------------
	// 線描画クラス（１個分）
	//----------------------------
	public class CPrinterGraphicElementLine : CPrinterGraphicElement
	{
		private CPrinterGraphicElementLineParameter m_Parameter;

		public CPrinterGraphicElementLine()
		{
			m_ID = PrinterGraphicElementID.Line;
			m_Parameter = null;
		}
		public CPrinterGraphicElementLine(Object Parameter)
		{
			m_ID = PrinterGraphicElementID.Line;
			m_Parameter = null;

			if (Parameter is CPrinterGraphicElementLineParameter)
			{
				m_Parameter = (((CPrinterGraphicElementLineParameter)Parameter)).Clone();
			}

		}

		// 直線をGdiオブジェクトを使って描画するオーバーライドメソッド
		public override void Draw(Graphics Graph)
		{
			try
			{
				// A missing Graphics, parameter or pen draws nothing; any exception from GDI+ is
				// swallowed so the remaining elements still draw.
				if (Graph != null && m_Parameter != null && m_Parameter.m_Pen != null)
				{
					Graph.DrawLine(m_Parameter.m_Pen, m_Parameter.m_fPos1, m_Parameter.m_fPos2);
				}
			}
			catch
			{
			}
		}
	}

	//-------------------------------
	// 四角形のパラメータ定義クラス
	//-------------------------------
	public class CPrinterGraphicElementRectangleParameter
	{
		public float m_fPosX1;     // 始点のX位置(mm)
		public float m_fPosX2;     // 終点のX位置(mm)
		public float m_fPosY1;     // 始点のY位置(mm)
		public float m_fPosY2;     // 終点のY位置(mm)
		public System.Drawing.Pen m_Pen;    // 線の太さ

		public CPrinterGraphicElementRectangleParameter()
		{
			m_fPosX1 = m_fPosX2 = m_fPosY1 = m_fPosY2 = 0;
			m_Pen = new System.Drawing.Pen(Color.Black);
		}
		public CPrinterGraphicElementRectangleParameter(float fPosX1, float fPosY1, float fPosX2, float fPosY2)
		{
			m_fPosX1 = fPosX1;
			m_fPosX2 = fPosX2;
			m_fPosY1 = fPosY1;
			m_fPosY2 = fPosY2;
			m_Pen = new System.Drawing.Pen(Color.Black);
		}
		/// <summary>
		/// Pen width follows the line rule: nPenWidth of 1 is 0.254 mm, while the other
		/// constructors use a 1 mm black pen.
		/// </summary>
		public CPrinterGraphicElementRectangleParameter(float fPosX1, float fPosY1, float fPosX2, float fPosY2, Color LineColor, int nPenWidth = 1)
		{
			m_fPosX1 = fPosX1;
			m_fPosX2 = fPosX2;
			m_fPosY1 = fPosY1;
			m_fPosY2 = fPosY2;
			// ミリ指定を分かりやすくしたのでDotにする
			m_Pen = new System.Drawing.Pen(LineColor, nPenWidth * 0.254f);
		}

		// クローンを実現するメソッドを定義して使いやすくする
		public CPrinterGraphicElementRectangleParameter Clone()
		{
			CPrinterGraphicElementRectangleParameter Clone = new CPrinterGraphicElementRectangleParameter();
			if (Clone != null)
			{
				Clone.m_fPosX1 = m_fPosX1;
				Clone.m_fPosX2 = m_fPosX2;
				Clone.m_fPosY1 = m_fPosY1;
				Clone.m_fPosY2 = m_fPosY2;
				// The pen is cloned so the element never shares it with the caller's parameter.
				Clone.m_Pen = (Pen)m_Pen.Clone();
			}
			return Clone;
		}

	}

	//----------------------------
	// 四角形描画クラス（１個分）
	//----------------------------
	public class CPrinterGraphicElementRectangle : CPrinterGraphicElement
	{
		private CPrinterGraphicElementRectangleParameter m_Parameter;

		public CPrinterGraphicElementRectangle()
		{
			m_ID = PrinterGraphicElementID.Rectangle;
			m_Parameter = null;
		}
		public CPrinterGraphicElementRectangle(Object Parameter)
		{
			m_ID = PrinterGraphicElementID.Rectangle;
			m_Parameter = null;

			if (Parameter is CPrinterGraphicElementRectangleParameter)
			{
				m_Parameter = (((CPrinterGraphicElementRectangleParameter)Parameter)).Clone();
			}
		}

		// 四角形をGdiオブジェクトを使って描画するオーバーライドメソッド
		public override void Draw(Graphics Graph)
		{
			try
			{
				// Corners (50,40) and (10,20) draw at 10,20 with size 40 x 20, exactly as (10,20)
				// and (50,40) would.
				if (Graph != null && m_Parameter != null && m_Parameter.m_Pen != null)
				{
					// The two corners may be given in any order: the rectangle starts at the
					// smaller X and Y and takes the absolute differences as its size.
					Graph.DrawRectangle(m_Parameter.m_Pen, System.Math.Min(m_Parameter.m_fPosX1, m_Parameter.m_fPosX2), System.Math.Min(m_Parameter.m_fPosY1, m_Parameter.m_fPosY2), System.Math.Abs(m_Parameter.m_fPosX1 - m_Parameter.m_fPosX2), System.Math.Abs(m_Parameter.m_fPosY1 - m_Parameter.m_fPosY2));
				}
			}
			catch
			{
			}
		}

	}

	//-------------------------------
	// 円のパラメータ定義クラス
	//-------------------------------
	public class CPrinterGraphicElementEllipseParameter
	{
		public float m_fPosX1;     // 始点のX位置(mm)
		public float m_fPosX2;     // 終点のX位置(mm)
		public float m_fPosY1;     // 始点のY位置(mm)
		public float m_fPosY2;     // 終点のY位置(mm)
		public System.Drawing.Pen m_Pen;    // 線の太さ

		public CPrinterGraphicElementEllipseParameter()
		{
			m_fPosX1 = m_fPosX2 = m_fPosY1 = m_fPosY2 = 0;
			m_Pen = new System.Drawing.Pen(Color.Black);
		}
		public CPrinterGraphicElementEllipseParameter(float fPosX1, float fPosY1, float fPosX2, float fPosY2)
		{
			m_fPosX1 = fPosX1;
			m_fPosX2 = fPosX2;
			m_fPosY1 = fPosY1;
			m_fPosY2 = fPosY2;
			m_Pen = new System.Drawing.Pen(Color.Black);
		}
		/// <summary>
		/// Pen width follows the line rule: nPenWidth of 1 is 0.254 mm.
		/// </summary>
		public CPrinterGraphicElementEllipseParameter(float fPosX1, float fPosY1, float fPosX2, float fPosY2, Color LineColor, int nPenWidth = 1)
		{
			m_fPosX1 = fPosX1;
			m_fPosX2 = fPosX2;
			m_fPosY1 = fPosY1;
			m_fPosY2 = fPosY2;
			// ミリ指定を分かりやすくしたのでDotにする
			m_Pen = new System.Drawing.Pen(LineColor, nPenWidth * 0.254f);
		}

		// クローンを実現するメソッドを定義して使いやすくする
		public CPrinterGraphicElementEllipseParameter Clone()
		{
			CPrinterGraphicElementEllipseParameter Clone = new CPrinterGraphicElementEllipseParameter();
			if (Clone != null)
			{
				Clone.m_fPosX1 = m_fPosX1;
				Clone.m_fPosX2 = m_fPosX2;
				Clone.m_fPosY1 = m_fPosY1;
				Clone.m_fPosY2 = m_fPosY2;
				Clone.m_Pen = (Pen)m_Pen.Clone();
			}
			return Clone;
		}

	}

	//----------------------------
	// 円描画クラス（１個分）
	//----------------------------
	public class CPrinterGraphicElementEllipse : CPrinterGraphicElement
	{
		private CPrinterGraphicElementEllipseParameter m_Parameter;

		public CPrinterGraphicElementEllipse()
		{
			m_ID = PrinterGraphicElementID.Ellipse;
			m_Parameter = null;
		}
		public CPrinterGraphicElementEllipse(Object Parameter)
		{
			m_ID = PrinterGraphicElementID.Ellipse;
			m_Parameter = null;

			if (Parameter is CPrinterGraphicElementEllipseParameter)
			{
				m_Parameter = (((CPrinterGraphicElementEllipseParameter)Parameter)).Clone();
			}

		}

		// 楕円をGdiオブジェクトを使って描画するオーバーライドメソッド
		public override void Draw(Graphics Graph)
		{
			try
			{
				// Corners (10,10) and (40,30) give a bounding box of 30 x 20 mm, so the ellipse is
				// centred at (25,20).
				if (Graph != null && m_Parameter != null && m_Parameter.m_Pen != null)
				{
					// As with rectangles, the bounding box starts at the smaller X and Y and takes
					// absolute sizes.
					Graph.DrawEllipse(m_Parameter.m_Pen, System.Math.Min(m_Parameter.m_fPosX1, m_Parameter.m_fPosX2), System.Math.Min(m_Parameter.m_fPosY1, m_Parameter.m_fPosY2), System.Math.Abs(m_Parameter.m_fPosX1 - m_Parameter.m_fPosX2), System.Math.Abs(m_Parameter.m_fPosY1 - m_Parameter.m_fPosY2));
				}
			}
			catch
			{
			}
		}

	}

	//-------------------------------
	// 図形のパラメータ定義クラス
	//-------------------------------
	public class CPrinterGraphicElementImageParameter
	{
		public PointF m_fPos;          // 図形の配置位置
		public Bitmap m_Bitmap;       // 図形
		public String m_stFileName;    // 図形フォルダのファイルパス
		public CPrinterGraphicElementImageParameter()
		{
			m_fPos = new PointF(0, 0);
			m_Bitmap = null;
		}
		public CPrinterGraphicElementImageParameter(float fPosX, float fPosY, String stFileName)
		{
			m_fPos = new PointF(fPosX, fPosY);
			m_Bitmap = null;
			// A missing or unreadable file leaves m_Bitmap null, and the element built from it
			// then draws nothing.
			if (stFileName != "" && File.Exists(stFileName))
			{
				try
				{
					m_Bitmap = new Bitmap(stFileName);
				}
				catch
				{
				}
			}

		}
		public CPrinterGraphicElementImageParameter(float fPosX, float fPosY, Image Img)
		{
			m_fPos = new PointF(fPosX, fPosY);
			m_Bitmap = null;
			if (Img != null)
			{
				try
				{
					// The image is copied into a new Bitmap, so the element does not depend on the
					// caller's Img afterwards.
					m_Bitmap = new Bitmap(Img);
				}
				catch
				{
				}
			}

		}
		// クローンを実現するメソッドを定義して使いやすくする
		public CPrinterGraphicElementImageParameter Clone()
		{
			CPrinterGraphicElementImageParameter Clone = new CPrinterGraphicElementImageParameter();
			if (Clone != null)
			{
				Clone.m_fPos.X = m_fPos.X;
				Clone.m_fPos.Y = m_fPos.Y;
				// A null bitmap stays null in the copy, keeping the "draw nothing" case.
				Clone.m_Bitmap = (m_Bitmap != null) ? (Bitmap)m_Bitmap.Clone() : null;
			}
			return Clone;
		}

	}

	//----------------------------
	// 図形描画クラス（１個分）
	//----------------------------
	public class CPrinterGraphicElementImage : CPrinterGraphicElement
	{
		private CPrinterGraphicElementImageParameter m_Parameter;
		public CPrinterGraphicElementImage()
		{
			m_ID = PrinterGraphicElementID.Image;
			m_Parameter = null;
		}
		public CPrinterGraphicElementImage(Object Parameter)
		{
			m_ID = PrinterGraphicElementID.Image;
			m_Parameter = null;

			if (Parameter is CPrinterGraphicElementImageParameter)
			{
				m_Parameter = (((CPrinterGraphicElementImageParameter)Parameter)).Clone();
			}

		}

		// 図形をGdiオブジェクトを使って描画するオーバーライドメソッド
		public override void Draw(Graphics Graph)
		{
			try
			{
				// A parameter without a bitmap draws nothing.
				if (Graph != null && m_Parameter != null && m_Parameter.m_Bitmap != null)
				{
					// DrawImage at a point sizes the image from its own resolution, so its size on
					// paper depends on the DPI stored in the image file, not on the millimetre
					// values given here. Mono's libgdiplus draws it one pixel a page unit and Mono
					// keeps no image resolution: there it is drawn at 96 dpi, as DrawLogo reckons.
					if (Type.GetType("Mono.Runtime") != null)
					{
						// Size in millimetres is pixels * 25.4 / 96: a 192 x 96 pixel image prints
						// 50.8 x 25.4 mm.
						Graph.DrawImage(m_Parameter.m_Bitmap, m_Parameter.m_fPos.X, m_Parameter.m_fPos.Y, m_Parameter.m_Bitmap.Width * 25.4f / 96, m_Parameter.m_Bitmap.Height * 25.4f / 96);
					}
					else
					{
						Graph.DrawImage(m_Parameter.m_Bitmap, m_Parameter.m_fPos);
					}
				}
			}
			catch
			{
			}
		}

	}

	//-------------------------------
	// 多角形のパラメータ定義クラス
	//-------------------------------
	public class CPrinterGraphicElementPolygonParameter
	{
		/// <summary>
		/// Vertices in drawing order; DrawPolygon joins the last one back to the first to close the
		/// outline.
		/// </summary>
		public PointF[] m_fPos;        // 多角形の形状パラメータ
		public System.Drawing.Pen m_Pen;    // 線の太さ


		public CPrinterGraphicElementPolygonParameter()
		{
			m_fPos = null;
			m_Pen = new System.Drawing.Pen(Color.Black);
		}
		public CPrinterGraphicElementPolygonParameter(PointF[] fPos)
		{
			// PointF is a struct, so cloning the array copies every point and later edits to the
			// caller's array do not move the polygon.
			m_fPos = (PointF[])fPos.Clone();
			m_Pen = new System.Drawing.Pen(Color.Black);
		}
		public CPrinterGraphicElementPolygonParameter(PointF[] fPos, Color LineColor, int nPenWidth = 1)
		{
			m_fPos = (PointF[])fPos.Clone();
			// Pen width follows the line rule: nPenWidth of 1 is 0.254 mm, versus 1 mm for the
			// constructor without colour.
			m_Pen = new System.Drawing.Pen(LineColor, nPenWidth * 0.254f);
		}
		// クローンを実現するメソッドを定義して使いやすくする
		public CPrinterGraphicElementPolygonParameter Clone()
		{
			CPrinterGraphicElementPolygonParameter Clone = new CPrinterGraphicElementPolygonParameter();
			if (Clone != null)
			{
				Clone.m_fPos = (PointF[])m_fPos.Clone();
				Clone.m_Pen = (Pen)m_Pen.Clone();
			}
			return Clone;
		}

	}

	//----------------------------
	// 多角形描画クラス（１個分）
	//----------------------------
	public class CPrinterGraphicElementPolygon : CPrinterGraphicElement
	{
		private CPrinterGraphicElementPolygonParameter m_Parameter;

		public CPrinterGraphicElementPolygon()
		{
			m_ID = PrinterGraphicElementID.Polygon;
			m_Parameter = null;
		}
		public CPrinterGraphicElementPolygon(Object Parameter)
		{
			m_ID = PrinterGraphicElementID.Polygon;
			m_Parameter = null;

			if (Parameter is CPrinterGraphicElementPolygonParameter)
			{
				m_Parameter = (((CPrinterGraphicElementPolygonParameter)Parameter)).Clone();
			}

		}

		// 多角形をGdiオブジェクトを使って描画するオーバーライドメソッド
		public override void Draw(Graphics Graph)
		{
			try
			{
				// Both the pen and the point array must be present; otherwise nothing is drawn.
				if (Graph != null && m_Parameter != null && m_Parameter.m_Pen != null && m_Parameter.m_fPos != null)
				{
					Graph.DrawPolygon(m_Parameter.m_Pen, m_Parameter.m_fPos);
				}
			}
			catch
			{
			}
		}
	}

	//--------------------------------
	// 四角形(塗りつぶし)のパラメータ定義クラス
	//--------------------------------
	public class CPrinterGraphicElementFillRectangleParameter
	{
		public float m_fPosX1;     // 始点のX位置(mm)
		public float m_fPosX2;     // 終点のX位置(mm)
		public float m_fPosY1;     // 始点のY位置(mm)
		public float m_fPosY2;     // 終点のY位置(mm)
		public System.Drawing.Brush m_Brush;    // 塗りつぶし設定

		public CPrinterGraphicElementFillRectangleParameter()
		{
			m_fPosX1 = m_fPosX2 = m_fPosY1 = m_fPosY2 = 0;
			// Brushes.Black is a shared system brush; Clone gives each element its own copy
			// instead of holding the shared one.
			m_Brush = System.Drawing.Brushes.Black;
		}
		public CPrinterGraphicElementFillRectangleParameter(float fPosX1, float fPosY1, float fPosX2, float fPosY2)
		{
			m_fPosX1 = fPosX1;
			m_fPosX2 = fPosX2;
			m_fPosY1 = fPosY1;
			m_fPosY2 = fPosY2;
			m_Brush = System.Drawing.Brushes.Black;
		}
		public CPrinterGraphicElementFillRectangleParameter(float fPosX1, float fPosY1, float fPosX2, float fPosY2, Color FillColor)
		{
			m_fPosX1 = fPosX1;
			m_fPosX2 = fPosX2;
			m_fPosY1 = fPosY1;
			m_fPosY2 = fPosY2;
			// A new SolidBrush in the given colour that belongs to this parameter object.
			m_Brush = new SolidBrush(FillColor);
			if (m_Brush == null)
			{
				m_Brush = System.Drawing.Brushes.Black;
			}
		}

		// クローンを実現するメソッドを定義して使いやすくする
		public CPrinterGraphicElementFillRectangleParameter Clone()
		{
			CPrinterGraphicElementFillRectangleParameter Clone = new CPrinterGraphicElementFillRectangleParameter();
			if (Clone != null)
			{
				Clone.m_fPosX1 = m_fPosX1;
				Clone.m_fPosX2 = m_fPosX2;
				Clone.m_fPosY1 = m_fPosY1;
				Clone.m_fPosY2 = m_fPosY2;
				// The brush is cloned like the pens of the outline shapes, so the element shares
				// no brush with the caller.
				Clone.m_Brush = (Brush)m_Brush.Clone();
			}
			return Clone;
		}

	}

	//-------------------------------
	// 四角(四)形描画クラス（１個分）
	//-------------------------------
	public class CPrinterGraphicElementFillRectangle : CPrinterGraphicElement
	{
		private CPrinterGraphicElementFillRectangleParameter m_Parameter;

		public CPrinterGraphicElementFillRectangle()
		{
			m_ID = PrinterGraphicElementID.FillRectangle;
			m_Parameter = null;
		}
		public CPrinterGraphicElementFillRectangle(Object Parameter)
		{
			m_ID = PrinterGraphicElementID.FillRectangle;
			m_Parameter = null;

			if (Parameter is CPrinterGraphicElementFillRectangleParameter)
			{
				m_Parameter = (((CPrinterGraphicElementFillRectangleParameter)Parameter)).Clone();
			}
		}

		// 四角形を塗りつぶしでGdiオブジェクトを使って描画するオーバーライドメソッド
		public override void Draw(Graphics Graph)
		{
			try
			{
				// Needs a Graphics, parameters and a brush; a zero-width or zero-height area, such
				// as equal X values, fills nothing visible.
				if (Graph != null && m_Parameter != null && m_Parameter.m_Brush != null)
				{
					// The fill uses the same rule as the outlined rectangle: it starts at the
					// smaller X and Y and takes absolute sizes.
					Graph.FillRectangle(m_Parameter.m_Brush, System.Math.Min(m_Parameter.m_fPosX1, m_Parameter.m_fPosX2), System.Math.Min(m_Parameter.m_fPosY1, m_Parameter.m_fPosY2), System.Math.Abs(m_Parameter.m_fPosX1 - m_Parameter.m_fPosX2), System.Math.Abs(m_Parameter.m_fPosY1 - m_Parameter.m_fPosY2));
				}
			}
			catch
			{
			}
		}
	}
}
