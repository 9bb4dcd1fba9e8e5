using System.Drawing;
using System.Windows.Forms;
using EVDARIA.GDI;
using EVDARIA.Common.ThreadSafeControls;

namespace EVDARIA.DataView
{
    /// <summary>
    /// 고도맵 또는 환도맵 그림 출력을 위한 클래스. 
    /// </summary>
    public class CDataViewBitmap
    {
        /// <summary>
        /// Bitmap 출력을 위한 Device Context. 
        /// </summary>
        private CGDIDC m_DC;
        /// <summary>
        /// 비트맵 폭. 
        /// </summary>
        private int m_nBmpWidth;
        /// <summary>
        /// 비트맵 높이. 
        /// </summary>
        private int m_nBmpHeight;
        /// <summary>
        /// 팔레트 타입. 
        /// </summary>
        private DataViewBitmapPaletteType m_PaletteType;
        /// <summary>
        /// 생성자. 출력 컨트롤의 폭, 높이 및 팔레트 정보 저장. 
        /// </summary>
        /// <param name="Ctrl">출력 컨트롤</param>
        /// <param name="PaletteType">팔레트 타입</param>
        public CDataViewBitmap(Control Ctrl, DataViewBitmapPaletteType PaletteType)
        {
            // A null control leaves the device context null and both sizes zero, so every later
            // Draw call returns without drawing.
            m_DC = (Ctrl != null) ? new CGDIDC(CThreadSafeControl.GetHandle(Ctrl)) : null;
            m_nBmpWidth = (Ctrl != null) ? Ctrl.Width : 0;
            m_nBmpHeight = (Ctrl != null) ? Ctrl.Height : 0;
            m_PaletteType = PaletteType;
        }
        /// <summary>
        /// 고도맵 또는 환도맵 그림 출력. 
        /// </summary>
        /// <param name="byData">고도맵 또는 환도맵 데이터. </param>
        /// <param name="byValid">유효 영역 마스크. 0 인 위치는 출력하지 않음. </param>
        /// <param name="nSizeX">고도맵 또는 환도맵 X 방향 크기</param>
        /// <param name="nSizeY">고도맵 또는 환도맵 Y 방향 크기</param>
        /// <param name="byMinZ">최소값. (주어지지 않은 경우에는 데이터의 최소값으로 계산. )</param>
        /// <param name="byMaxZ">최대값. (주어지지 않은 경우에는 데이터의 최대값으로 계산. ) </param>
        public void Draw(byte[] byData, byte[] byValid, int nSizeX, int nSizeY, byte byMinZ = 0, byte byMaxZ = 255)
        {
            //-------------------
            // 입력 데이터 검사. 
            if (byData == null || nSizeX < 2 || nSizeY < 2 || m_DC == null || byData.Length != (nSizeX * nSizeY) || m_DC == null || m_nBmpWidth < 2 || m_nBmpHeight < 2)
            {
                return;
            }
            //-----------------------------------------
            // 화면 출력 영역 (x, y) 좌표 및 폭, 높이 계산. 
            double dBmpRate = (double)m_nBmpWidth / (double)m_nBmpHeight;
            double dDrawingRate = (double)nSizeX / (double)nSizeY;
            int nDstX = 0;
            int nDstY = 0;
            int nDstWidth = m_nBmpWidth;
            int nDstHeight = m_nBmpHeight;
            // Letterboxing keeps the data aspect ratio. Example: a 400x300 control with 200x100
            // data gives rate 2.0 against 1.33, so height becomes 200 and the image starts at y
            // 50.
            if (dDrawingRate > dBmpRate)
            {
                nDstHeight = (int)(nDstWidth / dDrawingRate);
                nDstY = (m_nBmpHeight - nDstHeight) / 2;
            }
            else
            {
                nDstWidth = (int)(nDstHeight * dDrawingRate);
                nDstX = (m_nBmpWidth - nDstWidth) / 2;
            }
            //----------------------
            // 비트맵 정보 계산. 
            CGDIBitmapInfo256 BmpInfo = GetBmpInfo(m_PaletteType, nSizeX, nSizeY);
            if (BmpInfo == null)
            {
                return;
            }
            //------------------------------------------------------
            // 입력 데이터 최대, 최소값 기반으로 각 데이터 0~255 Scale 변환. 
            if (byMinZ == 0 && byMaxZ == 255) // Min/Max 값이 따로 주어지지 않았으면 실제 최소 최대값 계산. 
            {
                // The default bounds 0 and 255 mean "not given", so a caller cannot ask for
                // exactly 0..255; that pair always triggers the data scan. Start inverted so the
                // first counted value sets both.
                byMinZ = 255;
                byMaxZ = 0;
                // A mask whose length differs from the data is ignored here and in the masking
                // step, and every cell is counted.
                if (byValid != null && byValid.Length == byData.Length) // Valid Mask 가 있으면 이 영역만 계산. 
                {
                    for (int i = 0; i < byData.Length; i++)
                    {
                        if (byValid[i] != 0)
                        {
                            if (byData[i] < byMinZ)
                            {
                                byMinZ = byData[i];
                            }
                            if (byData[i] > byMaxZ)
                            {
                                byMaxZ = byData[i];
                            }
                        }
                    }
                }
                else // Valid Mask 가 없으면 전체 영역 계산. 
                {
                    for (int i = 0; i < byData.Length; i++)
                    {
                        if (byData[i] < byMinZ)
                        {
                            byMinZ = byData[i];
                        }
                        if (byData[i] > byMaxZ)
                        {
                            byMaxZ = byData[i];
                        }
                    }
                }
            }
            double dRate = 1.0;
            // If all counted values are equal, or the mask has no nonzero cell so min stays 255
            // and max 0, the rate stays 1 and values are shifted by min only, then clamped.
            if (byMaxZ > byMinZ)
            {
                dRate = 255.0 / (double)(byMaxZ - byMinZ);
            }
            // Scaling and masking go into a copy, so the caller's data stays unchanged.
            byData = (byte[])byData.Clone();
            for (int i = 0; i < byData.Length; i++)
            {
                // Example: min 50, max 150 gives rate 2.55, so 100 maps to 127. Values outside
                // given bounds clamp to 0 or 255.
                int nTemp = (int)(dRate * (byData[i] - byMinZ));
                if (nTemp < 0)
                {
                    nTemp = 0;
                }
                if (nTemp > 255)
                {
                    nTemp = 255;
                }
                byData[i] = (byte)nTemp;
            }
            //-------------------------------------
            // Valid Mask 가 있으면 Masking 처리. 
            if (byValid != null && byValid.Length == byData.Length)
            {
                for (int i = 0; i < byData.Length; i++)
                {
                    if (byValid[i] == 0)
                    {
                        // Masked cells take index 0, which is the darkest palette entry only if
                        // the palette starts at black.
                        byData[i] = 0;
                    }
                }
            }
            //-------------
            // 비트맵 출력.
            m_DC.StretchDIBits(nDstX, nDstY, nDstWidth, nDstHeight, PadRows(byData, nSizeX, nSizeY), BmpInfo, GDIRop.SrcCopy);
        }
        /// <summary>
        /// 고도맵 또는 환도맵 그림 출력. 
        /// </summary>
        /// <param name="nData">고도맵 또는 환도맵 데이터. </param>
        /// <param name="byValid">유효 영역 마스크. 0 인 위치는 출력하지 않음. </param>
        /// <param name="nSizeX">고도맵 또는 환도맵 X 방향 크기</param>
        /// <param name="nSizeY">고도맵 또는 환도맵 Y 방향 크기</param>
        /// <param name="nMinZ">최소값. (주어지지 않은 경우에는 데이터의 최소값으로 계산. )</param>
        /// <param name="nMaxZ">최대값. (주어지지 않은 경우에는 데이터의 최대값으로 계산. ) </param>
        public void Draw(short[] nData, byte[] byValid, int nSizeX, int nSizeY, short nMinZ = short.MinValue, short nMaxZ = short.MaxValue)
        {
            //-------------------
            // 입력 데이터 검사. 
            if (nData == null || nSizeX < 2 || nSizeY < 2 || m_DC == null || nData.Length != (nSizeX * nSizeY) || 
                m_DC == null || m_nBmpWidth < 2 || m_nBmpHeight < 2)
            {
                return;
            }
            //----------------------
            // 비트맵 정보 계산. 
            CGDIBitmapInfo256 BmpInfo = GetBmpInfo(m_PaletteType, nSizeX, nSizeY);
            if (BmpInfo == null)
            {
                return;
            }
            //--------------------------------------------------
            // Min/Max 값이 따로 주어지지 않았으면 실제 최소 최대값 계산. 
            if (nMinZ == short.MinValue && nMaxZ == short.MaxValue) 
            {
                // The default pair of short.MinValue and short.MaxValue means "not given" and
                // forces a scan over the valid cells.
                nMinZ = short.MaxValue;
                nMaxZ = short.MinValue;
                if (byValid != null && byValid.Length == nData.Length) // Valid Mask 가 있으면 이 영역만 계산. 
                {
                    for (int i = 0; i < nData.Length; i++)
                    {
                        if (byValid[i] != 0)
                        {
                            if (nData[i] < nMinZ)
                            {
                                nMinZ = nData[i];
                            }
                            if (nData[i] > nMaxZ)
                            {
                                nMaxZ = nData[i];
                            }
                        }
                    }
                }
                else // Valid Mask 가 없으면 전체 영역 계산. 
                {
                    for (int i = 0; i < nData.Length; i++)
                    {
                        if (nData[i] < nMinZ)
                        {
                            nMinZ = nData[i];
                        }
                        if (nData[i] > nMaxZ)
                        {
                            nMaxZ = nData[i];
                        }
                    }
                }
            }
            //--------------------------------------------------------
            // 입력 데이터 최대, 최소값 기반으로 각 데이터 0~255 Scale 변환. 
            double dRate = 1.0;
            if (nMaxZ > nMinZ)
            {
                // Example: min -1000, max 1000 gives rate 0.1275, so 0 maps to 127.
                dRate = 255.0 / (double)(nMaxZ - nMinZ);
            }
            // As in the byte overload, scaling goes into a new array, so the caller's data stays
            // unchanged.
            byte[] byData = new byte[nData.Length];
            if (byData == null)
            {
                return;
            }
            for (int i = 0; i < byData.Length; i++)
            {
                // The difference is computed in int, so a span up to 65535 does not overflow
                // short.
                int nTemp = (int)(dRate * (nData[i] - nMinZ));
                if (nTemp < 0)
                {
                    nTemp = 0;
                }
                if (nTemp > 255)
                {
                    nTemp = 255;
                }
                byData[i] = (byte)nTemp;
            }
            //-------------------------------------
            // Valid Mask 가 있으면 Masking 처리. 
            if (byValid != null && byValid.Length == byData.Length)
            {
                for (int i = 0; i < byData.Length; i++)
                {
                    if (byValid[i] == 0)
                    {
                        byData[i] = 0;
                    }
                }
            }
            //-------------
            // 비트맵 출력. 
            m_DC.StretchDIBits(m_nBmpWidth, m_nBmpHeight, PadRows(byData, nSizeX, nSizeY), BmpInfo, GDIRop.SrcCopy);
        }
        /// <summary>
        /// DIB 행은 4 바이트 단위로 정렬되므로, 폭이 4 의 배수가 아니면 각 행을 채워서 복사. 
        /// </summary>
        private byte[] PadRows(byte[] byData, int nSizeX, int nSizeY)
        {
            int nStride = (nSizeX + 3) / 4 * 4;
            if (nStride == nSizeX)
            {
                return byData;
            }
            byte[] byRows = new byte[nStride * nSizeY];
            for (int y = 0; y < nSizeY; y++)
            {
                System.Array.Copy(byData, y * nSizeX, byRows, y * nStride, nSizeX);
            }
            return byRows;
        }
        /// <summary>
        /// 입력 데이터에 따른 비트맵 정보 구조체 계산. 
        /// </summary>
        /// <param name="PaletteType">팔레트 타입</param>
        /// <param name="nSizeX">지도 X 방향 크기</param>
        /// <param name="nSizeY">지도 Y 방향 크기</param>
        /// <returns>비트맵 정보</returns>
        private CGDIBitmapInfo256 GetBmpInfo(DataViewBitmapPaletteType PaletteType, int nSizeX, int nSizeY)
        {
            CGDIBitmapInfo256 BmpInfo = new CGDIBitmapInfo256(nSizeX, nSizeY);
            if (BmpInfo != null)
            {
                // Any other palette type leaves Palette unset, and the bitmap is drawn with
                // whatever palette CGDIBitmapInfo256 holds by default.
                switch (PaletteType)
                {
                    case DataViewBitmapPaletteType.Rainbow256:
                        BmpInfo.Palette = new CGDIPaletteRainbow256();
                        break;
                    case DataViewBitmapPaletteType.Gray256:
                        BmpInfo.Palette = new CGDIPaletteGray256();
                        break;
                    default:
                        break;
                }
            }
            return BmpInfo;
        }
    }
}
