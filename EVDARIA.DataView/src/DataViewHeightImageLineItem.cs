namespace EVDARIA.DataView
{
    /// <summary>
    /// 경계선 이미지 라인 정보. 
    /// </summary>
    public struct DataViewHeightImageLineItem
    {
        /// <summary>
        /// 시작 X 위치. 
        /// </summary>
        public int m_nStartX;
        /// <summary>
        /// 시작 Y 위치. 
        /// </summary>
        public int m_nStartY;
        /// <summary>
        /// 끝 라인 위치. X 또는 Y 축중 한쪽 축이 됨. 
        /// </summary>
        public int m_nEnd;
        /// <summary>
        /// 라인 폭. 
        /// </summary>
        public int m_nWidth;
        /// <summary>
        /// 라인 폭 원래값.
        /// </summary>
        public int m_nWidthOrg;
        /// <summary>
        /// 라인 색상 인덱스. 
        /// </summary>
        public int m_nColorIndex;
        /// <summary>
        /// 라인 방향. true: Y 방향. 
        /// </summary>
        public bool m_bYDirection;
        /// <summary>
        /// Equality ignores both width fields, so two lines differing only in width compare equal.
        /// </summary>
        public bool IsEqual(DataViewHeightImageLineItem Item)
        {
            // m_nEnd is compared as a single coordinate, so its meaning depends on m_bYDirection,
            // which is compared too.
            return m_nStartX == Item.m_nStartX && m_nStartY == Item.m_nStartY && m_nEnd == Item.m_nEnd && m_nColorIndex == Item.m_nColorIndex && m_bYDirection == Item.m_bYDirection;
        }
    }
}
