/*
 * Wraps three GDI calls on the handle m_hDC: measuring a string, and copying or stretching a
 * device-independent bitmap onto the device context. Each method returns false without calling GDI
 * when the handle is zero or an input is null, and turns GDI's zero-on-failure result into a bool.
 */
using System;
using Native = System.IntPtr;

namespace EVDARIA.GDI
{
	public partial class CGDIDC
	{
		unsafe public bool GetTextSize(String stText, out int nWidth, out int nHeight)
		{
			// The outputs are zeroed first, so an early return reports a size of 0 x 0.
			nWidth = nHeight = 0;
			if (m_hDC == (Native)0 || stText == null) return false;

			// The extent of the whole string in the font selected into the DC.
			GDISizeImport sSize = new GDISizeImport();
			// A maximum extent of 0 and null arrays mean only the total size is filled in.
			bool bResult = !(CGDIImport.GetTextExtentExPoint(m_hDC, stText, stText.Length, 0,
			                                                  null, null, &sSize) == 0);
			nWidth = sSize.m_nX;
			nHeight = sSize.m_nY;

			return bResult;
		}

		unsafe public bool SetDIBitsToDevice(	int nXDest, int nYDest, int nWidthDest, int nHeightDest,
												int nXSrc, int nYSrc, int nStartScan, int nScanLines,
												byte[] byData, CGDIBitmapInfo Info)
		{
			if (m_hDC == (Native)0 || byData == null || Info == null || Info.Info == null) return false;

			// Data and info block are pinned for the call only.
			fixed (byte* pbyData = byData, pbyInfo = Info.Info)
			{
				return !(CGDIImport.SetDIBitsToDevice(m_hDC, nXDest, nYDest, nWidthDest, nHeightDest,
				                                      nXSrc, nYSrc, nStartScan, nScanLines,
				                                      pbyData, pbyInfo, (uint)GDIColorTable.RGB) == 0);
			}
		}

		unsafe public bool StretchDIBits(	int nXDest, int nYDest, int nWidthDest, int nHeightDest,
											int nXSrc, int nYSrc, int nWidthSrc, int nHeightSrc,
											byte[] byData, CGDIBitmapInfo Info, GDIRop Rop)
		{
			if (m_hDC == (Native)0 || byData == null || Info == null || Info.Info == null) return false;

			fixed (byte* pbyData = byData, pbyInfo = Info.Info)
			{
				// Rop is the raster operation GDI applies while it stretches the source rectangle
				// into the destination.
				return !(CGDIImport.StretchDIBits(m_hDC, nXDest, nYDest, nWidthDest, nHeightDest,
				                                  nXSrc, nYSrc, nWidthSrc, nHeightSrc,
				                                  pbyData, pbyInfo, (uint)GDIColorTable.RGB, (uint)Rop) == 0);
			}
		}
	}
}
