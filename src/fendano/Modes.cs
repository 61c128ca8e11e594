namespace fendano
{
    public enum SoftModes
    {
        普通模式 = 0,
        戒色模式 = 1,
        修身模式 = 2,
    }

    public enum Modes
    {

        article_mode = 1,

        quan_min_fan_huang = 2,

        /// <summary>
        /// 戒贴模式
        /// </summary>
        jiese_tips_mode = 3,

        /// <summary>
        /// 贴吧大头过滤模式
        /// </summary>
        tieba_head_mode = 4,

        /// <summary>
        /// 贴吧缩略图过滤
        /// </summary>
        tieba_thum_mode = 5,

        /// <summary>
        /// 新浪博客
        /// </summary>
        sina_blog_mode = 6,

        strengthen_mode = 7,

        /// <summary>
        /// 回帖 回复过滤模式
        /// </summary>
        article_comment_mode = 8,

        /// <summary>
        /// 百度右侧广告塞
        /// </summary>
        baidu_right = 9,

        /// <summary>
        /// 修身规则
        /// </summary>
        xiushen_tips_mode = 10,

        /// <summary>
        /// 颜色过滤严格模式 目前用于百度
        /// </summary>
        se_strict_mode = 11,

        Auto_xiushen_tips_mode = 12,

        NoPicture = 13,

        Only_White = 14,

        WordStrictMode = 15,

        SKCalendar = 16,

        jiese_SKCalendar = 17,
    }


}
