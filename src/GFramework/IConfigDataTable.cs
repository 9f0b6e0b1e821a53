using UnityEngine;

/// <summary>
/// 配置数据表接口
/// </summary>

namespace GFramework
{
    /// <summary>
    /// A loadable config table; BeginLoadAppend and EndLoadAppend wrap loads that add to existing
    /// data, and Clear removes all rows.
    /// </summary>
    public interface IConfigDataTable
    {

        /// <summary>
        /// 获取文件名
        /// </summary>
        /// <returns></returns>
        string GetName();

        /// <summary>
        /// 开始执行附加加载
        /// </summary>
        void BeginLoadAppend();

        /// <summary>
        /// 结束执行附加加载
        /// </summary>
        void EndLoadAppend();

        /// <summary>
        /// 从数据流中加载
        /// </summary>
        /// <param name="content"></param>
        void LoadFromString(string content);

        /// <summary>
        /// 从资源中加载
        /// </summary>
        /// <param name="asset"></param>
        void LoadFromAsset(TextAsset asset);

        /// <summary>
        /// 从资源文件路径中加载
        /// </summary>
        /// <param name="assetPath"></param>
        void LoadFromAssetPath(string assetPath);

        /// <summary>
        /// 清除数据
        /// </summary>
        void Clear();
    }

}
