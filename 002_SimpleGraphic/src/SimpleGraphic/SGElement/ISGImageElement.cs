#region 文件图元图元接口定义
using System.Drawing;
using System.Drawing.Drawing2D;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGUtil;


namespace SimpleGraphic.SGElement
{
    #region 接口.文件图元
    // 接口.文件图元
    /// <summary>
    /// 文件图元接口
    /// </summary>
    public interface ISGImageElement : ISGElement,ISGClone
    {
        #region 文件图元接口
        #region 取得或设置图像显示的宽度 Width
        /// <summary>
        /// 取得或设置图像显示的宽度
        /// </summary>
        double Width { get; set; }

        #endregion

        #region 取得或设置图像显示的高度 Height
        /// <summary>
        /// 取得或设置图像显示的高度
        /// </summary>
        double Height { get; set; }

        #endregion

        #region 取得或设置图元的图像旋转角度 Angle
        /// <summary>
        /// 取得或设置图元的图像旋转角度
        /// </summary>
        double Angle { get; set; }

        #endregion 

        #region 重置SVG文件图元显示的大小 ResetSize
        /// <summary>
        /// 重置SVG文件图元显示的大小
        /// </summary>
        void ResetSize();

        #endregion

        #region 图像数据 Data
        /// <summary>
        /// 图像数据
        /// </summary>
        Image Data { get; set; }

        #endregion

        #region 从指定文件加载图像 LoadFromFile
        /// <summary>
        /// 从指定文件加载图像
        /// </summary>
        bool LoadFromFile(string fileName,System.Drawing.Imaging.ImageFormat type);
        #endregion

        #region 转换为简单多边形绘制 ToPolygon
        /// <summary>
        /// 转换为简单多边形绘制
        /// </summary>
        ISGPolygon ToPolygon();
        #endregion  
      
        #endregion


    }
    #endregion
}



#endregion
