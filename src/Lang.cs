/*
 * Holds one lazily created language object with four integer-keyed text tables and a table of
 * guide dialogue records, which a subclass fills in Init. Get picks a table by group number 1 to
 * 4, looks up an index and replaces {0}, {1} and so on with the given arguments. GetGuideSayData
 * unpacks a nine-slot object array into a GuideSayData. Callers should go through inst(), because
 * it is the only place that calls Init.
 */
using System;
using System.Collections.Generic;

namespace com.rg.RgOne
{
	/// <summary>
	/// 多语言处理类，所有多语言封装使用该类提供的函数，禁止直接访问类属性
	/// </summary>
	public abstract class Lang
	{
		/// <summary>
        /// 存储公共配置
        /// 适配key格式：2,1 代表第二组，第一套句子
		/// </summary>
        protected Dictionary<int, string> mPublicDic;
        /// <summary>
        /// 存储界面元素文本，不含对白
        /// 适配key格式：1 代表界面1，用途1
        /// </summary>
        protected Dictionary<int, string> mViewDic;
        /// <summary>
        /// 存储其他文本，一般是Dt中的静态数据文本
        /// 适配key格式：1 代表第1个属性
        /// </summary>
        protected Dictionary<int, string> mOtherDic;
        /// <summary>
        /// 存储引导对白
        /// 适配key格式：1 代表第一句对白
        /// </summary>
        protected Dictionary<int, string> mGuideDic;

        /// <summary>
        /// 初始化各字典
        /// </summary>
        protected abstract void Init();

        /// <summary>
        /// 引导对白结构定义
        /// </summary>
        protected Dictionary<int, object[]> mGuideData = new Dictionary<int, object[]>();

		/// <summary>
		/// Lang类中所有类型的Dictionary类属性，都以该类型为key
		/// 各个静态类型Lang的dic价值就仅表示各类型意义
		/// 所有dic都单例只存储一次
		/// </summary>
        protected Lang() { }
		
		/// <summary>
		/// 存储实例
		/// </summary>
		static Lang mInstance = null;
		/// <summary>
		/// 获取单例
		/// </summary>
		public static Lang inst()
		{
			// The first call builds a ChineseTraditional instance and runs Init on it. Later calls
			// return that same object, so the language stays fixed for the rest of the process.
			if (mInstance == null)
            {
				mInstance = new ChineseTraditional();
				mInstance.Init();
			}

			return mInstance;
		}

		/// <summary>
        /// 获取多语言
        /// </summary>
		public string Get(int _team, int _idx, params object[] _params)
		{
            // A group other than 1 to 4 keeps this empty placeholder, so the lookup misses and the
            // result is an empty string. If Init left the chosen table null, ContainsKey throws.
            Dictionary<int, string> dic = new Dictionary<int,string>();
            if (_team == 1)
            {
                dic = mPublicDic;
            }
            else if (_team == 2)
            {
                dic = mViewDic;
            }
            else if (_team == 3)
            {
                dic = mOtherDic;
            }
            else if (_team == 4)
            {
                dic = mGuideDic;
            }
            
            string result = string.Empty;
            if (dic.ContainsKey(_idx))
            {
                if (dic[_idx] != null)
                {
                    result = dic[_idx];
                }
            }

			// Placeholders are filled by position: arguments ("x", 3) turn "{0} has {1}" into "x
			// has 3". A null argument throws in ToString. A placeholder with no matching argument
			// stays in the text as written.
			if (_params != null)
			{
				for (int i = 0; i < _params.Length; i++)
				{
					result = result.Replace("{" + i + "}", _params[i].ToString());
				}
			}
			return result;
		}

        /// <summary>
        /// 根据ID获取一句引导对白对应的几个参数
        /// 分组：{圆圈1, 圆圈2, 文字, 声音, 是否为乔治开口, 左边目标脸, 右边目标脸, 是否启动左目标选中状态, 是否启动右目标选中状态}
        /// </summary>
        /// <param name="_id">引导对白ID</param>
        public GuideSayData GetGuideSayData(int _id)
        {
            GuideSayData sayData = new GuideSayData();
            // An unknown id returns the GuideSayData exactly as its parameterless constructor
            // leaves it. A known id needs at least nine slots holding int, int, string, string,
            // bool, int, int, bool, bool in that order. Any other boxed type makes the cast throw.
            if (mGuideData.ContainsKey(_id))
            {
                object[] data = mGuideData[_id];
                sayData.leftId = (int)data[0];
                sayData.rightId = (int)data[1];
                sayData.sayStr = (string)data[2];
                sayData.soundName = (string)data[3];
                sayData.whoSay = (bool)data[4];
                sayData.leftFaceId = (int)data[5];
                sayData.rightFaceId = (int)data[6];
                sayData.isLeftTween = (bool)data[7];
                sayData.isRightTween = (bool)data[8];
            }
            return sayData;
        }

	}
}
