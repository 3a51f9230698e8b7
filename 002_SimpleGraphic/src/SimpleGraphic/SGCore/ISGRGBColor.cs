#region RGB颜色接口

using System.Drawing;

using SimpleGraphic.SGUtil;


namespace SimpleGraphic.SGCore
{
    /// <summary>
    /// RGB颜色接口
    /// </summary>
    public interface ISGRGBColor : ISGClone, SGSVGSurport.ISGSVGSystemSurport
    {
        #region 属性
        #region 红色 R

        /// <summary>
		/// 红色
		/// </summary>
		int R{get;}
        #endregion

        #region 绿色 G
        
        /// <summary>
		/// 绿色
		/// </summary>
		int G{get;}
        #endregion

        #region 蓝色 B
        
        /// <summary>
		/// 蓝色
		/// </summary>
		int B{get;}
        #endregion

        #region 颜色 Color
        
        /// <summary>
		///  颜色
		/// </summary>
		Color Color{get;set;}
        #endregion
        #endregion
    }
}

#endregion
