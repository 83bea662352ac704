/*
 * Maps each UI object to localized text or to the Resources path of localized art, and pushes the
 * result into the object's Text, Image, RawImage or MeshRenderer. A static constructor builds one
 * string-keyed table once. Each SetLanguage_* helper turns the object's hierarchy path, plus an
 * optional variant string, into keys. GetLanguage(Transform) tries those keys in a fixed order
 * against the table, adding the language, game and game mode read from PlayerPrefs, and takes the
 * first hit. A miss only logs a warning and leaves the component as it was. Separately,
 * SaveLanguage and GetLanguage() keep a chosen language in a text file under the persistent data
 * path, which the lookups do not read.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using home;
using CubeClear;
using UnityEngine;
using UnityEngine.UI;

namespace Language
{
    /// <summary>
    /// Declared static and non-nested, which C# requires for a class that holds an extension method
    /// such as SetLanguage_Text. All state lives in static fields that the static constructor fills
    /// before any member is first used.
    /// </summary>
    public static class LanguageBase
    {
        /// <summary>
        /// Runs once, before the first access to any member of the class. If it throws, for example
        /// because two entries share a key, the runtime wraps the exception in
        /// TypeInitializationException, and every later use of LanguageBase throws again for the
        /// rest of the process, not just the lookup that triggered it.
        /// </summary>
        static LanguageBase()
        {
            // Gives one display name per language for a picker. This map is separate from the key
            // table and reads no PlayerPrefs, so GetLanguageName works before any language, game
            // or mode has been recorded.
            LanguageNameOfType = new Dictionary<LanguageType, string> 
            {
                { LanguageType.CH , "简体中文" },
                { LanguageType.CH_T , "繁體中文" },
                { LanguageType.EN , "English" },
                { LanguageType.JP , "日本語" },
            };

            // Keys are built with the same GetKey that lookups use, so stored and looked-up keys
            // match segment for segment. The shapes stored are (language, path[, variant]), (path,
            // variant), (game, language, path[, variant]) and (gameMode, language, path), tried in
            // that order by GetLanguage(Transform). Values are plain text, format strings with {n}
            // placeholders and color tags for SetLanguage_Text, or extensionless Resources paths
            // for the image and material setters. The collection initializer calls Add, so a
            // repeated key throws while the class initializes.
            languageConf = new Dictionary<string, string>
            {
                #region JunQi
                { GetKey(GameStarterScp.GAME.JUNQI , LanguageType.CH , "CanvasRate_LikeImage_Title") , "感谢有你" } ,
                { GetKey(GameStarterScp.GAME.JUNQI , LanguageType.CH , "CanvasRate_LikeImage_Info") , "您的每一次点赞，都激励我们前行\n您的每一个建议，都成全我们完美" } ,
                { GetKey(GameStarterScp.GAME.JUNQI , LanguageType.CH , "CanvasRate_LikeImage_LikeButton_Text") , "走心点赞" } ,
                { GetKey(GameStarterScp.GAME.JUNQI , LanguageType.CH , "CanvasRate_LikeImage_SkipButton_Text") , "下次再说" } ,
                { GetKey(GameStarterScp.GAME.JUNQI , LanguageType.CH , "CanvasRate_LikeImage_CommentButton_Text") , "我要吐槽" } ,
                { GetKey(GameStarterScp.GAME.JUNQI , LanguageType.CH , "CanvasRate_LikeImage_Text") , "评价后不再弹出" } ,
                { GetKey(GameStarterScp.GAME.JUNQI , LanguageType.CH , "CanvasRate_CommentImage_CommentInputField_Placeholder") , "写下你的评论..." } ,
                { GetKey(GameStarterScp.GAME.JUNQI , LanguageType.CH , "CanvasRate_CommentImage_CommentSureButton_Text") , "确定" } ,
                { GetKey(GameStarterScp.GAME.JUNQI , LanguageType.CH , "CanvasRate_CommentConfirmImage_Text") , "我们已收到反馈\n感谢您的建议" } ,
                { GetKey(GameStarterScp.GAME.JUNQI , LanguageType.CH , "CanvasRate_CommentConfirmImage_CommentConfirmButton_Text") , "确定" } ,

                { GetKey(GameStarterScp.GAME.JUNQI , LanguageType.EN , "CanvasRate_LikeImage_Title") , "Thanks"} ,
                { GetKey(GameStarterScp.GAME.JUNQI , LanguageType.EN , "CanvasRate_LikeImage_Info") , "We appreciate your rate\nWe appreciate your comment"} ,
                { GetKey(GameStarterScp.GAME.JUNQI , LanguageType.EN , "CanvasRate_LikeImage_LikeButton_Text") , "Rate"} ,
                { GetKey(GameStarterScp.GAME.JUNQI , LanguageType.EN , "CanvasRate_LikeImage_SkipButton_Text") , "Next time"} ,
                { GetKey(GameStarterScp.GAME.JUNQI , LanguageType.EN , "CanvasRate_LikeImage_CommentButton_Text") , "Comment"} ,
                { GetKey(GameStarterScp.GAME.JUNQI , LanguageType.EN , "CanvasRate_LikeImage_Text") , "Unavailable after rating or comment"} ,
                { GetKey(GameStarterScp.GAME.JUNQI , LanguageType.EN , "CanvasRate_CommentImage_CommentInputField_Placeholder") , "Write your comment..."} ,
                { GetKey(GameStarterScp.GAME.JUNQI , LanguageType.EN , "CanvasRate_CommentImage_CommentSureButton_Text") , "OK"} ,
                { GetKey(GameStarterScp.GAME.JUNQI , LanguageType.EN , "CanvasRate_CommentConfirmImage_Text") , "We have received your comment\nThanks"} ,
                { GetKey(GameStarterScp.GAME.JUNQI , LanguageType.EN , "CanvasRate_CommentConfirmImage_CommentConfirmButton_Text") , "OK"} ,
                #endregion


                #region CubeClear
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "CanvasRate_LikeImage_Title") , "感谢有你" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "CanvasRate_LikeImage_Info") , "您的每一次点赞，都激励我们前行\n您的每一个建议，都成全我们完美" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "CanvasRate_LikeImage_LikeButton_Text") , "走心点赞" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "CanvasRate_LikeImage_SkipButton_Text") , "下次再说" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "CanvasRate_LikeImage_CommentButton_Text") , "我要吐槽" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "CanvasRate_LikeImage_Text") , "评价后不再弹出" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "CanvasRate_CommentImage_CommentInputField_Placeholder") , "写下你的评论..." } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "CanvasRate_CommentImage_CommentSureButton_Text") , "确定" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "CanvasRate_CommentConfirmImage_Text") , "我们已收到反馈\n感谢您的建议" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "CanvasRate_CommentConfirmImage_CommentConfirmButton_Text") , "确定" } ,

                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "CanvasRate_LikeImage_Title") , "Thanks" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "CanvasRate_LikeImage_Info") , "We appreciate your rate\nWe appreciate your comment" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "CanvasRate_LikeImage_LikeButton_Text") , "Rate" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "CanvasRate_LikeImage_SkipButton_Text") , "Next time" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "CanvasRate_LikeImage_CommentButton_Text") , "Comment" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "CanvasRate_LikeImage_Text") , "Unavailable after rating or comment" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "CanvasRate_CommentImage_CommentInputField_Placeholder") , "Write your comment..." } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "CanvasRate_CommentImage_CommentSureButton_Text") , "OK" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "CanvasRate_CommentConfirmImage_Text") , "We have received your comment\nThanks" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "CanvasRate_CommentConfirmImage_CommentConfirmButton_Text") , "OK" } ,

                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_PrivacyButton") , "CubeClear/Menu/anniuyinsi" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_PrivacyButton") , "CubeClear/Menu/En/anniuyinsi" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ScoreCurrent") , "CubeClear/Menu/dangqinfenshu" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ScoreCurrent") , "CubeClear/Menu/En/dangqinfenshu" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ScoreHighest") , "CubeClear/Menu/zuigaofenshu" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ScoreHighest") , "CubeClear/Menu/En/zuigaofenshu" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ScorePass") , "CubeClear/Menu/guoguanfenshu" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ScorePass") , "CubeClear/Menu/En/guoguanfenshu" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ScoreLevel") , "CubeClear/Menu/guaka" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ScoreLevel") , "CubeClear/Menu/En/guaka01" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_RoundBoard_ScoreLevel") , "CubeClear/Menu/guaka" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_RoundBoard_ScoreLevel") , "CubeClear/Menu/En/guaka" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI , LanguageType.CH , "Canvas_RoundBoard_Info") , "消除钻石方块过关\n每次消除的钻石越多分数越高" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI , LanguageType.EN , "Canvas_RoundBoard_Info") , "Clear Diamond\nScore is higher when clear more diamond per time" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN , LanguageType.CH , "Canvas_ScoreInfoText") , "行/列:<color=#00FF00FF> {0} </color>, 得分:<color=#FFFF00FF> {1} </color>" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN , LanguageType.EN , "Canvas_ScoreInfoText") , "Row/Column:<color=#00FF00FF> {0} </color>, Score:<color=#FFFF00FF> {1} </color>" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN , LanguageType.CH , "Canvas_ScoreInfoText") , "行/列<color=#00FF00FF> {0} </color>, 得分<color=#FFFF00FF> {1} </color>" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN , LanguageType.EN , "Canvas_ScoreInfoText") , "Row/Column:<color=#00FF00FF> {0} </color>, Score:<color=#FFFF00FF> {1} </color>" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI , LanguageType.CH , "Canvas_ScoreInfoText") , "方块<color=#00FF00FF> {0} </color>, 得分<color=#FFFF00FF> {1} </color>" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI , LanguageType.EN , "Canvas_ScoreInfoText") , "Square Block:<color=#00FF00FF> {0} </color>, Score:<color=#FFFF00FF> {1} </color>" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI , LanguageType.CH , "Canvas_ScoreInfoText") , "行/列<color=#00FF00FF> {0} </color>, 钻石:<color=#00FF00FF> {1} </color>, 得分<color=#FFFF00FF> {2} </color>" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI , LanguageType.EN , "Canvas_ScoreInfoText") , "Row/Column:<color=#00FF00FF> {0} </color>, Diamond:<color=#00FF00FF> {1} </color>, Score:<color=#FFFF00FF> {2} </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_PraiseImg" , PraiseImgScp.PraiseType.HAO) , "CubeClear/Menu/zitihao" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_PraiseImg" , PraiseImgScp.PraiseType.TAIBANGLE) , "CubeClear/Menu/zititaobangle" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_PraiseImg" , PraiseImgScp.PraiseType.BUKESIYI) , "CubeClear/Menu/zitibukesiyi" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_PraiseImg" , PraiseImgScp.PraiseType.TIANA) , "CubeClear/Menu/zititianna" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_PraiseImg" , PraiseImgScp.PraiseType.HAO) , "CubeClear/Menu/En/zitihao" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_PraiseImg" , PraiseImgScp.PraiseType.TAIBANGLE) , "CubeClear/Menu/En/zititaobangle" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_PraiseImg" , PraiseImgScp.PraiseType.BUKESIYI) , "CubeClear/Menu/En/zitibukesiyi" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_PraiseImg" , PraiseImgScp.PraiseType.TIANA) , "CubeClear/Menu/En/zititianna" } ,

                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ScoreRankPraiseImg_Text" , ToolsStatisticsDimButtonScp.Dimension.DAY) , "<color=#00FF00FF> 今日 </color>榜单第<color=#FFFF00FF> {0} </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ScoreRankPraiseImg_Text" , ToolsStatisticsDimButtonScp.Dimension.WEEK) , "<color=#00FF00FF> 当周 </color>榜单第<color=#FFFF00FF> {0} </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ScoreRankPraiseImg_Text" , ToolsStatisticsDimButtonScp.Dimension.MONTH) , "<color=#00FF00FF> 当月 </color>榜单第<color=#FFFF00FF> {0} </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ScoreRankPraiseImg_Text" , ToolsStatisticsDimButtonScp.Dimension.HISTORY) , "<color=#00FF00FF> 历史 </color>榜单第<color=#FFFF00FF> {0} </color>" } ,

                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ScoreRankPraiseImg_Text" , ToolsStatisticsDimButtonScp.Dimension.DAY) , "<color=#FFFF00FF> {0}th </color>in<color=#00FF00FF> today </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ScoreRankPraiseImg_Text" , ToolsStatisticsDimButtonScp.Dimension.WEEK) , "<color=#FFFF00FF> {0}th </color>in the<color=#00FF00FF> week </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ScoreRankPraiseImg_Text" , ToolsStatisticsDimButtonScp.Dimension.MONTH) , "<color=#FFFF00FF> {0}th </color>in the<color=#00FF00FF> month </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ScoreRankPraiseImg_Text" , ToolsStatisticsDimButtonScp.Dimension.HISTORY) , "<color=#FFFF00FF> {0}th </color>in<color=#00FF00FF> history </color>" } ,

                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_GameOverImg_GameOverBeforeInfoImg_Text" , GameOverImgScp.STATUS.NEXTLEVEL) , "下一关" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_GameOverImg_GameOverBeforeInfoImg_Text" , GameOverImgScp.STATUS.GAMEOVER) , "游戏结束" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_GameOverImg_GameOverBeforeInfoImg_Text" , GameOverImgScp.STATUS.GAMEOVER_NOPUT) , "无处安放!" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_GameOverImg_GameOverBeforeInfoImg_Text" , GameOverImgScp.STATUS.GAMEOVER_NOSCORE) , "分数不足!" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_GameOverImg_GameOverBeforeInfoImg_Text" , GameOverImgScp.STATUS.NEXTLEVEL_NOPUT) , "无处安放!" } ,

                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_GameOverImg_GameOverBeforeInfoImg_Text" , GameOverImgScp.STATUS.NEXTLEVEL) , "Next level" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_GameOverImg_GameOverBeforeInfoImg_Text" , GameOverImgScp.STATUS.GAMEOVER) , "Game over!" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_GameOverImg_GameOverBeforeInfoImg_Text" , GameOverImgScp.STATUS.GAMEOVER_NOPUT) , "Nowhere to place!" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_GameOverImg_GameOverBeforeInfoImg_Text" , GameOverImgScp.STATUS.GAMEOVER_NOSCORE) , "Score is not enough!" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_GameOverImg_GameOverBeforeInfoImg_Text" , GameOverImgScp.STATUS.NEXTLEVEL_NOPUT) , "Nowhere to place!" } ,

                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_GameOverImg_GameOverCurrentInfoImg_ScoreNextLevel") , "下关过关分数" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_GameOverImg_GameOverCurrentInfoImg_ScoreNextLevel") , "Pass score of next level:" } ,

                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_GameOverImg_Title" , GameOverImgScp.STATUS.NEXTLEVEL) , "恭喜过关" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_GameOverImg_Title" , GameOverImgScp.STATUS.GAMEOVER) , "游戏结束" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_GameOverImg_Title" , GameOverImgScp.STATUS.GAMEOVER_NOPUT) , "游戏结束" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_GameOverImg_Title" , GameOverImgScp.STATUS.GAMEOVER_NOSCORE) , "游戏结束" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_GameOverImg_Title" , GameOverImgScp.STATUS.NEXTLEVEL_NOPUT) , "恭喜过关" } ,

                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_GameOverImg_Title" , GameOverImgScp.STATUS.NEXTLEVEL) , "Congratulations" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_GameOverImg_Title" , GameOverImgScp.STATUS.GAMEOVER) , "Game over" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_GameOverImg_Title" , GameOverImgScp.STATUS.GAMEOVER_NOPUT) , "Game over" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_GameOverImg_Title" , GameOverImgScp.STATUS.GAMEOVER_NOSCORE) , "Game over" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_GameOverImg_Title" , GameOverImgScp.STATUS.NEXTLEVEL_NOPUT) , "Congratulations" } ,

                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ToolsStatisticsImg_Title") , "统计" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ToolsStatisticsImg_Title") , "Statistics" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ToolsStatisticsImg_DimLayout_DimDayButton") , "CubeClear/Menu/anniudangtian" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ToolsStatisticsImg_DimLayout_DimDayButton") , "CubeClear/Menu/En/anniudangtian" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ToolsStatisticsImg_DimLayout_DimWeekButton") , "CubeClear/Menu/anniudangzhou" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ToolsStatisticsImg_DimLayout_DimWeekButton") , "CubeClear/Menu/En/anniudangzhou" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ToolsStatisticsImg_DimLayout_DimMonthButton") , "CubeClear/Menu/anniudangyue" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ToolsStatisticsImg_DimLayout_DimMonthButton") , "CubeClear/Menu/En/anniudangyue" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ToolsStatisticsImg_DimLayout_DimHistoryButton") , "CubeClear/Menu/anniulishi" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ToolsStatisticsImg_DimLayout_DimHistoryButton") , "CubeClear/Menu/En/anniulishi" } ,

                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimDayButton") , "CubeClear/Menu/anniudangtian" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimDayButton") , "CubeClear/Menu/En/anniudangtian" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimWeekButton") , "CubeClear/Menu/anniudangzhou" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimWeekButton") , "CubeClear/Menu/En/anniudangzhou" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimMonthButton") , "CubeClear/Menu/anniudangyue" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimMonthButton") , "CubeClear/Menu/En/anniudangyue" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimHistoryButton") , "CubeClear/Menu/anniulishi" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimHistoryButton") , "CubeClear/Menu/En/anniulishi" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title" , ToolsStatisticsDimButtonScp.Dimension.NONE) , "未进任何榜单" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title" , ToolsStatisticsDimButtonScp.Dimension.DAY) , "<color=#00FF00FF> 今日 </color>榜单第<color=#FFFF00FF> {0} </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title" , ToolsStatisticsDimButtonScp.Dimension.WEEK) , "<color=#00FF00FF> 当周 </color>榜单第<color=#FFFF00FF> {0} </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title" , ToolsStatisticsDimButtonScp.Dimension.MONTH) , "<color=#00FF00FF> 当月 </color>榜单第<color=#FFFF00FF> {0} </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title" , ToolsStatisticsDimButtonScp.Dimension.HISTORY) , "<color=#00FF00FF> 历史 </color>榜单第<color=#FFFF00FF> {0} </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title" , ToolsStatisticsDimButtonScp.Dimension.NONE) , "Not in any list" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title" , ToolsStatisticsDimButtonScp.Dimension.DAY) , "<color=#FFFF00FF> {0}th </color>in<color=#00FF00FF> today </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title" , ToolsStatisticsDimButtonScp.Dimension.WEEK) , "<color=#FFFF00FF> {0}th </color>in<color=#00FF00FF> week </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title" , ToolsStatisticsDimButtonScp.Dimension.MONTH) , "<color=#FFFF00FF> {0}th </color>in<color=#00FF00FF> month </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title" , ToolsStatisticsDimButtonScp.Dimension.HISTORY) , "<color=#FFFF00FF> {0}th </color>in<color=#00FF00FF> history </color>" } ,

                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ToolsGiftButton_Img") , "CubeClear/Menu/daoju08" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ToolsGiftButton_Img") , "CubeClear/Menu/En/daoju08" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ToolsGiftImg_AwardToggle0_Label") , "CubeClear/Menu/chuainziti" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ToolsGiftImg_AwardToggle1_Label") , "CubeClear/Menu/chuainziti" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ToolsGiftImg_AwardToggle2_Label") , "CubeClear/Menu/chuainziti" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ToolsGiftImg_AwardToggle0_Label") , "CubeClear/Menu/En/chuainziti" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ToolsGiftImg_AwardToggle1_Label") , "CubeClear/Menu/En/chuainziti" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ToolsGiftImg_AwardToggle2_Label") , "CubeClear/Menu/En/chuainziti" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ToolsGiftImg_ToolsGiftUseButton") , "CubeClear/Menu/anniukanguanggao" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ToolsGiftImg_ToolsGiftWaitButton") , "CubeClear/Menu/anniushaohou" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ToolsGiftImg_ToolsGiftGiveupButton") , "CubeClear/Menu/anniufangqi" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ToolsGiftImg_ToolsGiftUseButton") , "CubeClear/Menu/En/anniukanguanggao" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ToolsGiftImg_ToolsGiftWaitButton") , "CubeClear/Menu/En/anniushaohou" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ToolsGiftImg_ToolsGiftGiveupButton") , "CubeClear/Menu/En/anniufangqi" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ToolsGiftImg_Title") , "惊喜礼包" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ToolsGiftImg_Title") , "Surprise gift" } ,

                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ToolsPauseImg_Title") , "游戏暂停" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ToolsPauseImg_Title") , "Game Pause" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_PassLevelImg") , "CubeClear/Menu/gongxiguoguan" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_PassLevelImg") , "CubeClear/Menu/En/gongxiguoguan" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_GameOverImg_ButtonLayout_GameOverSureButton") , "CubeClear/Menu/newgame" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_GameOverImg_ButtonLayout_GameOverSureButton") , "CubeClear/Menu/En/newgame" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_GameOverImg_ButtonLayout_GameOverReliveButton") , "CubeClear/Menu/replay" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_GameOverImg_ButtonLayout_GameOverReliveButton") , "CubeClear/Menu/En/replay" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_GameOverImg_ButtonLayout_GameOverNextButton") , "CubeClear/Menu/anniuxiayiguan" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_GameOverImg_ButtonLayout_GameOverNextButton") , "CubeClear/Menu/En/anniuxiayiguan" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ToolsOverClueImg_Text") , "道具使用已超过 3 次" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ToolsOverClueImg_Text") , "The tool used over 3 times" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ToolsOverClueImg_Text" , ToolsButtonScp.ToolsType.TOOLS_LUCKY) , "随机增加一些颜色最多的方块\n每局最多使用 3 次" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ToolsOverClueImg_Text" , ToolsButtonScp.ToolsType.TOOLS_COLOUR) , "方块变色\n每局最多使用 3 次" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ToolsOverClueImg_Text" , ToolsButtonScp.ToolsType.TOOLS_REFRESH) , "刷新方块形状\n每局最多使用 3 次" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ToolsOverClueImg_Text" , ToolsButtonScp.ToolsType.TOOLS_HAMMER) , "消除一个方块\n每局最多使用 3 次" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ToolsOverClueImg_Text" , ToolsButtonScp.ToolsType.TOOLS_ADD) , "增加一个方块\n每局最多使用 3 次" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas_ToolsOverClueImg_Text" , ToolsButtonScp.ToolsType.TOOLS_UNDO) , "回退上一步\n每局最多使用 3 次" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ToolsOverClueImg_Text" , ToolsButtonScp.ToolsType.TOOLS_LUCKY) , "Random add some cube which has most colour\nUp to 3 times per round" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ToolsOverClueImg_Text" , ToolsButtonScp.ToolsType.TOOLS_COLOUR) , "Change colour\nUp to 3 times per round" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ToolsOverClueImg_Text" , ToolsButtonScp.ToolsType.TOOLS_REFRESH) , "Refresh shape of cube\nUp to 3 times per round" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ToolsOverClueImg_Text" , ToolsButtonScp.ToolsType.TOOLS_HAMMER) , "Clear one cube\nUp to 3 times per round" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ToolsOverClueImg_Text" , ToolsButtonScp.ToolsType.TOOLS_ADD) , "Add one cube\nUp to 3 times per round" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas_ToolsOverClueImg_Text" , ToolsButtonScp.ToolsType.TOOLS_UNDO) , "Go back\nUp to 3 times per round" } ,

                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "CubeClear_Gift_GiftPlane") , "CubeClear/Menu/daoju08" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "CubeClear_Gift_GiftPlane") , "CubeClear/Menu/En/daoju08" } ,

                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN , LanguageType.CH , "Canvas_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text") , "可横向、纵向消除\n\n一次消除的越多，得分越多" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN , LanguageType.CH , "Canvas_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text") , "可横向、斜向消除\n\n一次消除的越多，得分越多" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI , LanguageType.CH , "Canvas_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text") , "一次消除的方块越多，得分越多" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI , LanguageType.CH , "Canvas_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text") , "可横向、纵向消除\n\n一次消除的宝石、行列越多，得分越多" } ,

                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN , LanguageType.EN , "Canvas_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text") , "Can be cleared horizontally and vertically\n\nThe more you clear, the more you score" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN , LanguageType.EN , "Canvas_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text") , "Can be cleared horizontally and obliquely\n\nThe more you clear, the more you score" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI , LanguageType.EN , "Canvas_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text") , "The more blocks that are cleared at one time, the more points are scored" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI , LanguageType.EN , "Canvas_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text") , "Can be cleared horizontally and vertically\n\nThe more diamonds and ranks you clear, the more you score" } ,

                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_PrivacyButton") , "CubeClear/Menu/anniuyinsi" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_PrivacyButton") , "CubeClear/Menu/En/anniuyinsi" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ScoreCurrent") , "CubeClear/Menu/dangqinfenshu" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ScoreCurrent") , "CubeClear/Menu/En/dangqinfenshu" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ScoreHighest") , "CubeClear/Menu/zuigaofenshu" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ScoreHighest") , "CubeClear/Menu/En/zuigaofenshu" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ScorePass") , "CubeClear/Menu/guoguanfenshu" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ScorePass") , "CubeClear/Menu/En/guoguanfenshu" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ScoreLevel") , "CubeClear/Menu/guaka" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ScoreLevel") , "CubeClear/Menu/En/guaka01" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_RoundBoard_ScoreLevel") , "CubeClear/Menu/guaka" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_RoundBoard_ScoreLevel") , "CubeClear/Menu/En/guaka" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI , LanguageType.CH , "Canvas2_RoundBoard_Info") , "消除钻石方块过关\n每次消除的钻石越多分数越高" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI , LanguageType.EN , "Canvas2_RoundBoard_Info") , "Clear Diamond\nScore is higher when clear more diamond per time" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN , LanguageType.CH , "Canvas2_ScoreInfoText") , "行/列:<color=#00FF00FF> {0} </color>, 得分:<color=#FFFF00FF> {1} </color>" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN , LanguageType.EN , "Canvas2_ScoreInfoText") , "Row/Column:<color=#00FF00FF> {0} </color>, Score:<color=#FFFF00FF> {1} </color>" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN , LanguageType.CH , "Canvas2_ScoreInfoText") , "行/列<color=#00FF00FF> {0} </color>, 得分<color=#FFFF00FF> {1} </color>" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN , LanguageType.EN , "Canvas2_ScoreInfoText") , "Row/Column:<color=#00FF00FF> {0} </color>, Score:<color=#FFFF00FF> {1} </color>" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI , LanguageType.CH , "Canvas2_ScoreInfoText") , "方块<color=#00FF00FF> {0} </color>, 得分<color=#FFFF00FF> {1} </color>" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI , LanguageType.EN , "Canvas2_ScoreInfoText") , "Square Block:<color=#00FF00FF> {0} </color>, Score:<color=#FFFF00FF> {1} </color>" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI , LanguageType.CH , "Canvas2_ScoreInfoText") , "行/列<color=#00FF00FF> {0} </color>, 钻石:<color=#00FF00FF> {1} </color>, 得分<color=#FFFF00FF> {2} </color>" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI , LanguageType.EN , "Canvas2_ScoreInfoText") , "Row/Column:<color=#00FF00FF> {0} </color>, Diamond:<color=#00FF00FF> {1} </color>, Score:<color=#FFFF00FF> {2} </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_PraiseImg" , PraiseImgScp.PraiseType.HAO) , "CubeClear/Menu/zitihao" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_PraiseImg" , PraiseImgScp.PraiseType.TAIBANGLE) , "CubeClear/Menu/zititaobangle" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_PraiseImg" , PraiseImgScp.PraiseType.BUKESIYI) , "CubeClear/Menu/zitibukesiyi" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_PraiseImg" , PraiseImgScp.PraiseType.TIANA) , "CubeClear/Menu/zititianna" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_PraiseImg" , PraiseImgScp.PraiseType.HAO) , "CubeClear/Menu/En/zitihao" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_PraiseImg" , PraiseImgScp.PraiseType.TAIBANGLE) , "CubeClear/Menu/En/zititaobangle" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_PraiseImg" , PraiseImgScp.PraiseType.BUKESIYI) , "CubeClear/Menu/En/zitibukesiyi" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_PraiseImg" , PraiseImgScp.PraiseType.TIANA) , "CubeClear/Menu/En/zititianna" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ScoreRankPraiseImg_Text" , ToolsStatisticsDimButtonScp.Dimension.DAY) , "<color=#00FF00FF> 今日 </color>榜单第<color=#FFFF00FF> {0} </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ScoreRankPraiseImg_Text" , ToolsStatisticsDimButtonScp.Dimension.WEEK) , "<color=#00FF00FF> 当周 </color>榜单第<color=#FFFF00FF> {0} </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ScoreRankPraiseImg_Text" , ToolsStatisticsDimButtonScp.Dimension.MONTH) , "<color=#00FF00FF> 当月 </color>榜单第<color=#FFFF00FF> {0} </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ScoreRankPraiseImg_Text" , ToolsStatisticsDimButtonScp.Dimension.HISTORY) , "<color=#00FF00FF> 历史 </color>榜单第<color=#FFFF00FF> {0} </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ScoreRankPraiseImg_Text" , ToolsStatisticsDimButtonScp.Dimension.DAY) , "<color=#FFFF00FF> {0}th </color>in<color=#00FF00FF> today </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ScoreRankPraiseImg_Text" , ToolsStatisticsDimButtonScp.Dimension.WEEK) , "<color=#FFFF00FF> {0}th </color>in the<color=#00FF00FF> week </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ScoreRankPraiseImg_Text" , ToolsStatisticsDimButtonScp.Dimension.MONTH) , "<color=#FFFF00FF> {0}th </color>in the<color=#00FF00FF> month </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ScoreRankPraiseImg_Text" , ToolsStatisticsDimButtonScp.Dimension.HISTORY) , "<color=#FFFF00FF> {0}th </color>in<color=#00FF00FF> history </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_GameOverImg_GameOverBeforeInfoImg_Text" , GameOverImgScp.STATUS.NEXTLEVEL) , "下一关" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_GameOverImg_GameOverBeforeInfoImg_Text" , GameOverImgScp.STATUS.GAMEOVER) , "游戏结束" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_GameOverImg_GameOverBeforeInfoImg_Text" , GameOverImgScp.STATUS.GAMEOVER_NOPUT) , "无处安放!" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_GameOverImg_GameOverBeforeInfoImg_Text" , GameOverImgScp.STATUS.GAMEOVER_NOSCORE) , "分数不足!" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_GameOverImg_GameOverBeforeInfoImg_Text" , GameOverImgScp.STATUS.NEXTLEVEL_NOPUT) , "无处安放!" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_GameOverImg_GameOverBeforeInfoImg_Text" , GameOverImgScp.STATUS.NEXTLEVEL) , "Next level" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_GameOverImg_GameOverBeforeInfoImg_Text" , GameOverImgScp.STATUS.GAMEOVER) , "Game over!" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_GameOverImg_GameOverBeforeInfoImg_Text" , GameOverImgScp.STATUS.GAMEOVER_NOPUT) , "Nowhere to place!" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_GameOverImg_GameOverBeforeInfoImg_Text" , GameOverImgScp.STATUS.GAMEOVER_NOSCORE) , "Score is not enough!" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_GameOverImg_GameOverBeforeInfoImg_Text" , GameOverImgScp.STATUS.NEXTLEVEL_NOPUT) , "Nowhere to place!" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_GameOverImg_GameOverCurrentInfoImg_ScoreNextLevel") , "下关过关分数" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_GameOverImg_GameOverCurrentInfoImg_ScoreNextLevel") , "Pass score of next level:" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_GameOverImg_Title" , GameOverImgScp.STATUS.NEXTLEVEL) , "恭喜过关" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_GameOverImg_Title" , GameOverImgScp.STATUS.GAMEOVER) , "游戏结束" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_GameOverImg_Title" , GameOverImgScp.STATUS.GAMEOVER_NOPUT) , "游戏结束" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_GameOverImg_Title" , GameOverImgScp.STATUS.GAMEOVER_NOSCORE) , "游戏结束" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_GameOverImg_Title" , GameOverImgScp.STATUS.NEXTLEVEL_NOPUT) , "恭喜过关" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_GameOverImg_Title" , GameOverImgScp.STATUS.NEXTLEVEL) , "Congratulations" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_GameOverImg_Title" , GameOverImgScp.STATUS.GAMEOVER) , "Game over" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_GameOverImg_Title" , GameOverImgScp.STATUS.GAMEOVER_NOPUT) , "Game over" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_GameOverImg_Title" , GameOverImgScp.STATUS.GAMEOVER_NOSCORE) , "Game over" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_GameOverImg_Title" , GameOverImgScp.STATUS.NEXTLEVEL_NOPUT) , "Congratulations" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ToolsStatisticsImg_Title") , "统计" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ToolsStatisticsImg_Title") , "Statistics" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ToolsStatisticsImg_DimLayout_DimDayButton") , "CubeClear/Menu/anniudangtian" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ToolsStatisticsImg_DimLayout_DimDayButton") , "CubeClear/Menu/En/anniudangtian" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ToolsStatisticsImg_DimLayout_DimWeekButton") , "CubeClear/Menu/anniudangzhou" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ToolsStatisticsImg_DimLayout_DimWeekButton") , "CubeClear/Menu/En/anniudangzhou" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ToolsStatisticsImg_DimLayout_DimMonthButton") , "CubeClear/Menu/anniudangyue" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ToolsStatisticsImg_DimLayout_DimMonthButton") , "CubeClear/Menu/En/anniudangyue" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ToolsStatisticsImg_DimLayout_DimHistoryButton") , "CubeClear/Menu/anniulishi" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ToolsStatisticsImg_DimLayout_DimHistoryButton") , "CubeClear/Menu/En/anniulishi" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimDayButton") , "CubeClear/Menu/anniudangtian" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimDayButton") , "CubeClear/Menu/En/anniudangtian" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimWeekButton") , "CubeClear/Menu/anniudangzhou" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimWeekButton") , "CubeClear/Menu/En/anniudangzhou" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimMonthButton") , "CubeClear/Menu/anniudangyue" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimMonthButton") , "CubeClear/Menu/En/anniudangyue" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimHistoryButton") , "CubeClear/Menu/anniulishi" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimHistoryButton") , "CubeClear/Menu/En/anniulishi" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title" , ToolsStatisticsDimButtonScp.Dimension.NONE) , "未进任何榜单" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title" , ToolsStatisticsDimButtonScp.Dimension.DAY) , "<color=#00FF00FF> 今日 </color>榜单第<color=#FFFF00FF> {0} </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title" , ToolsStatisticsDimButtonScp.Dimension.WEEK) , "<color=#00FF00FF> 当周 </color>榜单第<color=#FFFF00FF> {0} </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title" , ToolsStatisticsDimButtonScp.Dimension.MONTH) , "<color=#00FF00FF> 当月 </color>榜单第<color=#FFFF00FF> {0} </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title" , ToolsStatisticsDimButtonScp.Dimension.HISTORY) , "<color=#00FF00FF> 历史 </color>榜单第<color=#FFFF00FF> {0} </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title" , ToolsStatisticsDimButtonScp.Dimension.NONE) , "Not in any list" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title" , ToolsStatisticsDimButtonScp.Dimension.DAY) , "<color=#FFFF00FF> {0}th </color>in<color=#00FF00FF> today </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title" , ToolsStatisticsDimButtonScp.Dimension.WEEK) , "<color=#FFFF00FF> {0}th </color>in<color=#00FF00FF> week </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title" , ToolsStatisticsDimButtonScp.Dimension.MONTH) , "<color=#FFFF00FF> {0}th </color>in<color=#00FF00FF> month </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title" , ToolsStatisticsDimButtonScp.Dimension.HISTORY) , "<color=#FFFF00FF> {0}th </color>in<color=#00FF00FF> history </color>" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ToolsGiftButton_Img") , "CubeClear/Menu/daoju08" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ToolsGiftButton_Img") , "CubeClear/Menu/En/daoju08" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ToolsGiftImg_AwardToggle0_Label") , "CubeClear/Menu/chuainziti" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ToolsGiftImg_AwardToggle1_Label") , "CubeClear/Menu/chuainziti" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ToolsGiftImg_AwardToggle2_Label") , "CubeClear/Menu/chuainziti" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ToolsGiftImg_AwardToggle0_Label") , "CubeClear/Menu/En/chuainziti" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ToolsGiftImg_AwardToggle1_Label") , "CubeClear/Menu/En/chuainziti" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ToolsGiftImg_AwardToggle2_Label") , "CubeClear/Menu/En/chuainziti" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ToolsGiftImg_ToolsGiftUseButton") , "CubeClear/Menu/anniukanguanggao" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ToolsGiftImg_ToolsGiftWaitButton") , "CubeClear/Menu/anniushaohou" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ToolsGiftImg_ToolsGiftGiveupButton") , "CubeClear/Menu/anniufangqi" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ToolsGiftImg_ToolsGiftUseButton") , "CubeClear/Menu/En/anniukanguanggao" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ToolsGiftImg_ToolsGiftWaitButton") , "CubeClear/Menu/En/anniushaohou" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ToolsGiftImg_ToolsGiftGiveupButton") , "CubeClear/Menu/En/anniufangqi" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ToolsGiftImg_Title") , "惊喜礼包" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ToolsGiftImg_Title") , "Surprise gift" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ToolsPauseImg_Title") , "游戏暂停" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ToolsPauseImg_Title") , "Game Pause" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_PassLevelImg") , "CubeClear/Menu/gongxiguoguan" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_PassLevelImg") , "CubeClear/Menu/En/gongxiguoguan" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_GameOverImg_ButtonLayout_GameOverSureButton") , "CubeClear/Menu/newgame" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_GameOverImg_ButtonLayout_GameOverSureButton") , "CubeClear/Menu/En/newgame" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_GameOverImg_ButtonLayout_GameOverReliveButton") , "CubeClear/Menu/replay" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_GameOverImg_ButtonLayout_GameOverReliveButton") , "CubeClear/Menu/En/replay" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_GameOverImg_ButtonLayout_GameOverNextButton") , "CubeClear/Menu/anniuxiayiguan" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_GameOverImg_ButtonLayout_GameOverNextButton") , "CubeClear/Menu/En/anniuxiayiguan" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ToolsOverClueImg_Text") , "道具使用已超过 3 次" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ToolsOverClueImg_Text") , "The tool used over 3 times" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ToolsOverClueImg_Text" , ToolsButtonScp.ToolsType.TOOLS_LUCKY) , "随机增加一些颜色最多的方块\n每局最多使用 3 次" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ToolsOverClueImg_Text" , ToolsButtonScp.ToolsType.TOOLS_COLOUR) , "方块变色\n每局最多使用 3 次" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ToolsOverClueImg_Text" , ToolsButtonScp.ToolsType.TOOLS_REFRESH) , "刷新方块形状\n每局最多使用 3 次" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ToolsOverClueImg_Text" , ToolsButtonScp.ToolsType.TOOLS_HAMMER) , "消除一个方块\n每局最多使用 3 次" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ToolsOverClueImg_Text" , ToolsButtonScp.ToolsType.TOOLS_ADD) , "增加一个方块\n每局最多使用 3 次" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.CH , "Canvas2_ToolsOverClueImg_Text" , ToolsButtonScp.ToolsType.TOOLS_UNDO) , "回退上一步\n每局最多使用 3 次" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ToolsOverClueImg_Text" , ToolsButtonScp.ToolsType.TOOLS_LUCKY) , "Random add some cube which has most colour\nUp to 3 times per round" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ToolsOverClueImg_Text" , ToolsButtonScp.ToolsType.TOOLS_COLOUR) , "Change colour\nUp to 3 times per round" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ToolsOverClueImg_Text" , ToolsButtonScp.ToolsType.TOOLS_REFRESH) , "Refresh shape of cube\nUp to 3 times per round" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ToolsOverClueImg_Text" , ToolsButtonScp.ToolsType.TOOLS_HAMMER) , "Clear one cube\nUp to 3 times per round" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ToolsOverClueImg_Text" , ToolsButtonScp.ToolsType.TOOLS_ADD) , "Add one cube\nUp to 3 times per round" } ,
                { GetKey(GameStarterScp.GAME.CUBECLEAR , LanguageType.EN , "Canvas2_ToolsOverClueImg_Text" , ToolsButtonScp.ToolsType.TOOLS_UNDO) , "Go back\nUp to 3 times per round" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN , LanguageType.CH , "Canvas2_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text") , "可横向、纵向消除\n\n一次消除的越多，得分越多" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN , LanguageType.CH , "Canvas2_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text") , "可横向、斜向消除\n\n一次消除的越多，得分越多" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI , LanguageType.CH , "Canvas2_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text") , "一次消除的方块越多，得分越多" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI , LanguageType.CH , "Canvas2_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text") , "可横向、纵向消除\n\n一次消除的宝石、行列越多，得分越多" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN , LanguageType.EN , "Canvas2_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text") , "Can be cleared horizontally and vertically\n\nThe more you clear, the more you score" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN , LanguageType.EN , "Canvas2_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text") , "Can be cleared horizontally and obliquely\n\nThe more you clear, the more you score" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI , LanguageType.EN , "Canvas2_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text") , "The more blocks that are cleared at one time, the more points are scored" } ,
                { GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI , LanguageType.EN , "Canvas2_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text") , "Can be cleared horizontally and vertically\n\nThe more diamonds and ranks you clear, the more you score" } ,
                #endregion

                #region Sudoku

                { GetKey(LanguageType.CH , "Canvas_Rate_Title") , "您好" } ,
                { GetKey(LanguageType.EN , "Canvas_Rate_Title") , "Hello" } ,
                { GetKey(LanguageType.CH , "Canvas_Rate_Info") , "喜欢我们的数独游戏吗?" } ,
                { GetKey(LanguageType.EN , "Canvas_Rate_Info") , "Do you like this sudoku game?" } ,
                { GetKey(LanguageType.CH , "Canvas_Rate_Yes_Text") , "是的, 去评分" } ,
                { GetKey(LanguageType.EN , "Canvas_Rate_Yes_Text") , "Yes, rate now" } ,
                { GetKey(LanguageType.CH , "Canvas_Rate_No_Text") , "取消" } ,
                { GetKey(LanguageType.EN , "Canvas_Rate_No_Text") , "Cancel" } ,

                { GetKey("Canvas_SudokuHome_Title" , "CH") , "Sudoku/Board/biaoti03" } ,
                { GetKey("Canvas_SudokuHome_Title" , "OTHER") , "Sudoku/Board/biaoti02" } ,

                { GetKey(LanguageType.CH , "Canvas_GameBoard_Share_Text") , "三连体" } ,
                { GetKey(LanguageType.CH , "Canvas_GameBoard_Meiritiaozhan_Text") , "每日挑战" } ,
                { GetKey(LanguageType.CH , "Canvas_GameBoard_Rongyi_Text") , "简单" } ,
                { GetKey(LanguageType.CH , "Canvas_GameBoard_Putong_Text") , "中等" } ,
                { GetKey(LanguageType.CH , "Canvas_GameBoard_Kunnan_Text") , "困难" } ,
                { GetKey(LanguageType.CH , "Canvas_GameBoard_Dashi_Text") , "大师" } ,
                { GetKey(LanguageType.EN , "Canvas_GameBoard_Share_Text") , "Triplet" } ,
                { GetKey(LanguageType.EN , "Canvas_GameBoard_Meiritiaozhan_Text") , "Daily Challenge" } ,
                { GetKey(LanguageType.EN , "Canvas_GameBoard_Rongyi_Text") , "Easy" } ,
                { GetKey(LanguageType.EN , "Canvas_GameBoard_Putong_Text") , "Normal" } ,
                { GetKey(LanguageType.EN , "Canvas_GameBoard_Kunnan_Text") , "Hard" } ,
                { GetKey(LanguageType.EN , "Canvas_GameBoard_Dashi_Text") , "Master" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuHome_GameBoard_Share_Text") , "三连体" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuHome_GameBoard_Tiaozhan_Text") , "每日挑战" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuHome_GameBoard_Rongyi_Text") , "简单" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuHome_GameBoard_Putong_Text") , "中等" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuHome_GameBoard_Kunnan_Text") , "困难" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuHome_GameBoard_Dashi_Text") , "大师" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuHome_GameBoard_Share_Text") , "Triplet" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuHome_GameBoard_Tiaozhan_Text") , "Daily Challenge" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuHome_GameBoard_Rongyi_Text") , "Easy" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuHome_GameBoard_Putong_Text") , "Normal" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuHome_GameBoard_Kunnan_Text") , "Hard" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuHome_GameBoard_Dashi_Text") , "Master" } ,

                { GetKey(LanguageType.CH , "Canvas_SudokuHome_OptionBoard_Return_Text") , "返回" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuHome_OptionBoard_Return_Text") , "Return" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuHome_OptionBoard_Setting_Text") , "设置" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuHome_OptionBoard_Setting_Text") , "Setting" } ,

                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Banner_Title" , GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN) , "每日挑战" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuLevel_Board_Banner_Title" , GameStarterScp.GAMEMODE.SUDOKU_SHARE) , "三连体" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuLevel_Board_Banner_Title" , GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI) , "简单" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuLevel_Board_Banner_Title" , GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG) , "中等" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuLevel_Board_Banner_Title" , GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN) , "困难" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuLevel_Board_Banner_Title" , GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI) , "大师" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Banner_Title" , GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN) , "Daily Challenge" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuLevel_Board_Banner_Title" , GameStarterScp.GAMEMODE.SUDOKU_SHARE) , "Triplet" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuLevel_Board_Banner_Title" , GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI) , "Easy" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuLevel_Board_Banner_Title" , GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG) , "Normal" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuLevel_Board_Banner_Title" , GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN) , "Hard" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuLevel_Board_Banner_Title" , GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI) , "Master" } ,

                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_SHARE , LanguageType.CH , "Canvas_SudokuBanner_Title") , "三连体" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN , LanguageType.CH , "Canvas_SudokuBanner_Title") , "每日挑战" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI , LanguageType.CH , "Canvas_SudokuBanner_Title") , "简单" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG , LanguageType.CH , "Canvas_SudokuBanner_Title") , "中等" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN , LanguageType.CH , "Canvas_SudokuBanner_Title") , "困难" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI , LanguageType.CH , "Canvas_SudokuBanner_Title") , "大师" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_SHARE , LanguageType.EN , "Canvas_SudokuBanner_Title") , "Triplet" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN , LanguageType.EN , "Canvas_SudokuBanner_Title") , "Daily Challenge" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI , LanguageType.EN , "Canvas_SudokuBanner_Title") , "Easy" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG , LanguageType.EN , "Canvas_SudokuBanner_Title") , "Normal" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN , LanguageType.EN , "Canvas_SudokuBanner_Title") , "Hard" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI , LanguageType.EN , "Canvas_SudokuBanner_Title") , "Master" } ,

                { GetKey(LanguageType.CH , "Canvas_SudokuGameOver_Star" , "FINISH") , "Sudoku/GameOver/tankuang07" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuGameOver_Star" , "FAIL") , "Sudoku/GameOver/tankuang09" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuGameOver_Board_Title" , "FINISH") , "完    成" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuGameOver_Board_Title" , "FAIL") , "失    败" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuGameOver_Board_InfoBar_Game") , "游戏:" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_SHARE , LanguageType.CH , "Canvas_SudokuGameOver_Board_InfoBar_GameInfo") , "三连体" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN , LanguageType.CH , "Canvas_SudokuGameOver_Board_InfoBar_GameInfo") , "每日挑战" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI , LanguageType.CH , "Canvas_SudokuGameOver_Board_InfoBar_GameInfo") , "简单" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG , LanguageType.CH , "Canvas_SudokuGameOver_Board_InfoBar_GameInfo") , "中等" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN , LanguageType.CH , "Canvas_SudokuGameOver_Board_InfoBar_GameInfo") , "困难" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI , LanguageType.CH , "Canvas_SudokuGameOver_Board_InfoBar_GameInfo") , "大师" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuGameOver_Board_InfoBar_Date" , "DAY") , "日期:" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuGameOver_Board_InfoBar_DateInfo" , "DAY") , "{0}.{1}.{2}" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuGameOver_Board_InfoBar_Date" , "PAGE") , "关卡:" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuGameOver_Board_InfoBar_DateInfo" , "PAGE") , "第 {0} 关" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuGameOver_Board_InfoBar_Cost") , "耗时:" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuGameOver_Board_InfoBar_CostInfo") , "{0:D2}:{1:D2}:{2:D2}" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuGameOver_Board_InfoBar_Error") , "错误:" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuGameOver_Board_InfoBar_ErrorInfo") , "{0}" } ,

                { GetKey(LanguageType.EN , "Canvas_SudokuGameOver_Star" , "FINISH") , "Sudoku/GameOver/tankuang07" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuGameOver_Star" , "FAIL") , "Sudoku/GameOver/tankuang09" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuGameOver_Board_Title" , "FINISH") , "FINISH" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuGameOver_Board_Title" , "FAIL") , "FAIL" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuGameOver_Board_InfoBar_Game") , "Game:" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_SHARE , LanguageType.EN , "Canvas_SudokuGameOver_Board_InfoBar_GameInfo") , "Triplet" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN , LanguageType.EN , "Canvas_SudokuGameOver_Board_InfoBar_GameInfo") , "Daily Challenge" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI , LanguageType.EN , "Canvas_SudokuGameOver_Board_InfoBar_GameInfo") , "Easy" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG , LanguageType.EN , "Canvas_SudokuGameOver_Board_InfoBar_GameInfo") , "Normal" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN , LanguageType.EN , "Canvas_SudokuGameOver_Board_InfoBar_GameInfo") , "Hard" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI , LanguageType.EN , "Canvas_SudokuGameOver_Board_InfoBar_GameInfo") , "Master" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuGameOver_Board_InfoBar_Date" , "DAY") , "Date:" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuGameOver_Board_InfoBar_DateInfo" , "DAY") , "{0}.{1}.{2}" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuGameOver_Board_InfoBar_Date" , "PAGE") , "Level:" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuGameOver_Board_InfoBar_DateInfo" , "PAGE") , "Level {0}" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuGameOver_Board_InfoBar_Cost") , "Cost:" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuGameOver_Board_InfoBar_CostInfo") , "{0:D2}:{1:D2}:{2:D2}" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuGameOver_Board_InfoBar_Error") , "Error:" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuGameOver_Board_InfoBar_ErrorInfo") , "{0}" } ,

                { GetKey(LanguageType.CH , "Canvas_SudokuGameOver_ButtonBar_SureButton_Text") , "重玩" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuGameOver_ButtonBar_ReturnButton_Text") , "下一关" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuGameOver_ButtonBar_ReliveButton_Text") , "复活" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuGameOver_ButtonBar_SureButton_Text") , "Replay" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuGameOver_ButtonBar_ReturnButton_Text") , "Next Level" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuGameOver_ButtonBar_ReliveButton_Text") , "Relive" } ,

                { GetKey(LanguageType.CH , "Canvas_SudokuBanner_Day" , "DAY") , "{0}.{1}.{2}" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuBanner_Day" , "DAY") , "{0}.{1}.{2}" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuBanner_Day" , "PAGE") , "第 {0} 关" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuBanner_Day" , "PAGE") , "Level {0}" } ,

                { GetKey(LanguageType.CH , "Canvas_SudokuBoard_Error" , "ON") , "错误: {0}/{1}" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuBoard_Error" , "OFF") , "" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuBoard_Timer" , "ON_1") , "{0:D2}:{1:D2}" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuBoard_Timer" , "ON_2") , "{0}:{1:D2}:{2:D2}" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuBoard_Timer" , "OFF") , "" } ,

                { GetKey(LanguageType.EN , "Canvas_SudokuBoard_Error" , "ON") , "Error: {0}/{1}" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuBoard_Error" , "OFF") , "" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuBoard_Timer" , "ON_1") , "{0:D2}:{1:D2}" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuBoard_Timer" , "ON_2") , "{0}:{1:D2}:{2:D2}" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuBoard_Timer" , "OFF") , "" } ,

                { GetKey(LanguageType.CH , "Canvas_SudokuBoard_ToolsBar_Tools_Undo_Name") , "撤销" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuBoard_ToolsBar_Tools_Eraser_Name") , "擦除" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuBoard_ToolsBar_Tools_Pencil_Name") , "铅笔" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuBoard_ToolsBar_Tools_Help_Name") , "提示" } ,

                { GetKey(LanguageType.EN , "Canvas_SudokuBoard_ToolsBar_Tools_Undo_Name") , "Undo" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuBoard_ToolsBar_Tools_Eraser_Name") , "Eraser" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuBoard_ToolsBar_Tools_Pencil_Name") , "Pencil" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuBoard_ToolsBar_Tools_Help_Name") , "Reminder" } ,

                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Month_Label" , "01") , "{0}年01月" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Month_Label" , "02") , "{0}年02月" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Month_Label" , "03") , "{0}年03月" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Month_Label" , "04") , "{0}年04月" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Month_Label" , "05") , "{0}年05月" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Month_Label" , "06") , "{0}年06月" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Month_Label" , "07") , "{0}年07月" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Month_Label" , "08") , "{0}年08月" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Month_Label" , "09") , "{0}年09月" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Month_Label" , "10") , "{0}年10月" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Month_Label" , "11") , "{0}年11月" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Month_Label" , "12") , "{0}年12月" } ,

                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Month_Label" , "01") , "Jan {0}" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Month_Label" , "02") , "Feb {0}" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Month_Label" , "03") , "Mar {0}" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Month_Label" , "04") , "Apr {0}" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Month_Label" , "05") , "May {0}" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Month_Label" , "06") , "Jun {0}" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Month_Label" , "07") , "Jul {0}" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Month_Label" , "08") , "Aug {0}" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Month_Label" , "09") , "Sep {0}" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Month_Label" , "10") , "Oct {0}" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Month_Label" , "11") , "Nov {0}" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Month_Label" , "12") , "Dec {0}" } ,

                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Month_DropList_Drop01_Label") , "01月" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Month_DropList_Drop02_Label") , "02月" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Month_DropList_Drop03_Label") , "03月" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Month_DropList_Drop04_Label") , "04月" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Month_DropList_Drop05_Label") , "05月" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Month_DropList_Drop06_Label") , "06月" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Month_DropList_Drop07_Label") , "07月" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Month_DropList_Drop08_Label") , "08月" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Month_DropList_Drop09_Label") , "09月" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Month_DropList_Drop10_Label") , "10月" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Month_DropList_Drop11_Label") , "11月" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_Month_DropList_Drop12_Label") , "12月" } ,

                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Month_DropList_Drop01_Label") , "Jan" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Month_DropList_Drop02_Label") , "Feb" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Month_DropList_Drop03_Label") , "Mar" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Month_DropList_Drop04_Label") , "Apr" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Month_DropList_Drop05_Label") , "May" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Month_DropList_Drop06_Label") , "Jun" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Month_DropList_Drop07_Label") , "Jul" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Month_DropList_Drop08_Label") , "Aug" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Month_DropList_Drop09_Label") , "Sep" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Month_DropList_Drop10_Label") , "Oct" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Month_DropList_Drop11_Label") , "Nov" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_Month_DropList_Drop12_Label") , "Dec" } ,

                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_SureButton_Text" , "PLAY") , "开始" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_SureButton_Text" , "REPLAY") , "重玩" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_SureButton_Text" , "PLAY") , "Play" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_SureButton_Text" , "REPLAY") , "Replay" } ,

                { GetKey(LanguageType.CH , "Canvas_SudokuCalendar_Board_ReturnButton_Text") , "返回" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuCalendar_Board_ReturnButton_Text") , "Return" } ,

                { GetKey(LanguageType.CH , "Canvas_SudokuLevel_Board_Page_Label") , "第 {0} 页" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuLevel_Board_Page_Label") , "Page {0}" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuLevel_Board_SureButton_Text") , "开始" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuLevel_Board_SureButton_Text") , "Play" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuLevel_Board_ReturnButton_Text") , "返回" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuLevel_Board_ReturnButton_Text") , "Return" } ,

                { GetKey("Canvas_SudokuBoard_AudioButton" , "ON") , "Sudoku/Button/m0" } ,
                { GetKey("Canvas_SudokuBoard_AudioButton" , "OFF") , "Sudoku/Button/m01" } ,

                { GetKey(LanguageType.CH , "Canvas_SudokuSetting_ReturnButton_Text") , "返回" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuSetting_ReturnButton_Text") , "Return" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuSetting_Board_SudokuSettingToggleTimer_Label") , "计时器" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuSetting_Board_SudokuSettingToggleTimer_Label") , "Timer" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuSetting_Board_SudokuSettingToggleTimer_Info") , "实时显示耗时" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuSetting_Board_SudokuSettingToggleTimer_Info") , "Real-time display of time consumption" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuSetting_Board_SudokuSettingToggleError_Label") , "错误限制" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuSetting_Board_SudokuSettingToggleError_Label") , "Error limitation" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuSetting_Board_SudokuSettingToggleError_Info") , "每一局都有错误上限" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuSetting_Board_SudokuSettingToggleError_Info") , "Limited errors in each game" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuSetting_Board_SudokuSettingToggleAudio_Label") , "声音" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuSetting_Board_SudokuSettingToggleAudio_Label") , "Sound" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuSetting_Board_SudokuSettingToggleAudio_Info") , "打开或关闭声音" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuSetting_Board_SudokuSettingToggleAudio_Info") , "Turn ON/OFF sound" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuSetting_Board_SudokuSettingToggleDraftHL_Label") , "突出显示笔记" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuSetting_Board_SudokuSettingToggleDraftHL_Label") , "Highlight note" } ,
                { GetKey(LanguageType.CH , "Canvas_SudokuSetting_Board_SudokuSettingToggleDraftHL_Info") , "匹配的笔记也会突出显示" } ,
                { GetKey(LanguageType.EN , "Canvas_SudokuSetting_Board_SudokuSettingToggleDraftHL_Info") , "Matched note will also be highlighted" } ,

                { GetKey(LanguageType.CH_T , "Canvas_Rate_Title") , "您好" } ,
                { GetKey(LanguageType.CH_T , "Canvas_Rate_Info") , "喜歡我們的數獨遊戲嗎?" } ,
                { GetKey(LanguageType.CH_T , "Canvas_Rate_Yes_Text") , "是的, 去評分" } ,
                { GetKey(LanguageType.CH_T , "Canvas_Rate_No_Text") , "取消" } ,

                { GetKey(LanguageType.CH_T , "Canvas_GameBoard_Share_Text") , "三連體" } ,
                { GetKey(LanguageType.CH_T , "Canvas_GameBoard_Meiritiaozhan_Text") , "每日挑戰" } ,
                { GetKey(LanguageType.CH_T , "Canvas_GameBoard_Rongyi_Text") , "簡單" } ,
                { GetKey(LanguageType.CH_T , "Canvas_GameBoard_Putong_Text") , "中等" } ,
                { GetKey(LanguageType.CH_T , "Canvas_GameBoard_Kunnan_Text") , "困難" } ,
                { GetKey(LanguageType.CH_T , "Canvas_GameBoard_Dashi_Text") , "大師" } ,

                { GetKey(LanguageType.CH_T , "Canvas_SudokuHome_GameBoard_Share_Text") , "三連體" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuHome_GameBoard_Tiaozhan_Text") , "每日挑戰" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuHome_GameBoard_Rongyi_Text") , "簡單" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuHome_GameBoard_Putong_Text") , "中等" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuHome_GameBoard_Kunnan_Text") , "困難" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuHome_GameBoard_Dashi_Text") , "大師" } ,

                { GetKey(LanguageType.CH_T , "Canvas_SudokuHome_OptionBoard_Return_Text") , "返回" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuHome_OptionBoard_Setting_Text") , "設置" } ,

                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Banner_Title" , GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN) , "每日挑戰" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuLevel_Board_Banner_Title" , GameStarterScp.GAMEMODE.SUDOKU_SHARE) , "三連體" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuLevel_Board_Banner_Title" , GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI) , "簡單" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuLevel_Board_Banner_Title" , GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG) , "中等" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuLevel_Board_Banner_Title" , GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN) , "困難" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuLevel_Board_Banner_Title" , GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI) , "大師" } ,

                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_SHARE , LanguageType.CH_T , "Canvas_SudokuBanner_Title") , "三連體" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN , LanguageType.CH_T , "Canvas_SudokuBanner_Title") , "每日挑戰" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI , LanguageType.CH_T , "Canvas_SudokuBanner_Title") , "簡單" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG , LanguageType.CH_T , "Canvas_SudokuBanner_Title") , "中等" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN , LanguageType.CH_T , "Canvas_SudokuBanner_Title") , "困難" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI , LanguageType.CH_T , "Canvas_SudokuBanner_Title") , "大師" } ,

                { GetKey(LanguageType.CH_T , "Canvas_SudokuGameOver_Star" , "FINISH") , "Sudoku/GameOver/tankuang07" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuGameOver_Star" , "FAIL") , "Sudoku/GameOver/tankuang09" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuGameOver_Board_Title" , "FINISH") , "完    成" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuGameOver_Board_Title" , "FAIL") , "失    敗" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuGameOver_Board_InfoBar_Game") , "遊戲:" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_SHARE , LanguageType.CH_T , "Canvas_SudokuGameOver_Board_InfoBar_GameInfo") , "三連體" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN , LanguageType.CH_T , "Canvas_SudokuGameOver_Board_InfoBar_GameInfo") , "每日挑戰" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI , LanguageType.CH_T , "Canvas_SudokuGameOver_Board_InfoBar_GameInfo") , "簡單" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG , LanguageType.CH_T , "Canvas_SudokuGameOver_Board_InfoBar_GameInfo") , "中等" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN , LanguageType.CH_T , "Canvas_SudokuGameOver_Board_InfoBar_GameInfo") , "困難" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI , LanguageType.CH_T , "Canvas_SudokuGameOver_Board_InfoBar_GameInfo") , "大師" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuGameOver_Board_InfoBar_Date" , "DAY") , "日期:" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuGameOver_Board_InfoBar_DateInfo" , "DAY") , "{0}.{1}.{2}" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuGameOver_Board_InfoBar_Date" , "PAGE") , "關卡:" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuGameOver_Board_InfoBar_DateInfo" , "PAGE") , "第 {0} 關" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuGameOver_Board_InfoBar_Cost") , "耗時:" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuGameOver_Board_InfoBar_CostInfo") , "{0:D2}:{1:D2}:{2:D2}" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuGameOver_Board_InfoBar_Error") , "錯誤:" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuGameOver_Board_InfoBar_ErrorInfo") , "{0}" } ,

                { GetKey(LanguageType.CH_T , "Canvas_SudokuGameOver_ButtonBar_SureButton_Text") , "重玩" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuGameOver_ButtonBar_ReturnButton_Text") , "下一關" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuGameOver_ButtonBar_ReliveButton_Text") , "復活" } ,

                { GetKey(LanguageType.CH_T , "Canvas_SudokuBanner_Day" , "DAY") , "{0}.{1}.{2}" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuBanner_Day" , "PAGE") , "第 {0} 關" } ,

                { GetKey(LanguageType.CH_T , "Canvas_SudokuBoard_Error" , "ON") , "錯誤: {0}/{1}" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuBoard_Error" , "OFF") , "" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuBoard_Timer" , "ON_1") , "{0:D2}:{1:D2}" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuBoard_Timer" , "ON_2") , "{0}:{1:D2}:{2:D2}" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuBoard_Timer" , "OFF") , "" } ,

                { GetKey(LanguageType.CH_T , "Canvas_SudokuBoard_ToolsBar_Tools_Undo_Name") , "撤銷" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuBoard_ToolsBar_Tools_Eraser_Name") , "擦除" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuBoard_ToolsBar_Tools_Pencil_Name") , "鉛筆" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuBoard_ToolsBar_Tools_Help_Name") , "提示" } ,

                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Month_Label" , "01") , "{0}年01月" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Month_Label" , "02") , "{0}年02月" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Month_Label" , "03") , "{0}年03月" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Month_Label" , "04") , "{0}年04月" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Month_Label" , "05") , "{0}年05月" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Month_Label" , "06") , "{0}年06月" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Month_Label" , "07") , "{0}年07月" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Month_Label" , "08") , "{0}年08月" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Month_Label" , "09") , "{0}年09月" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Month_Label" , "10") , "{0}年10月" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Month_Label" , "11") , "{0}年11月" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Month_Label" , "12") , "{0}年12月" } ,

                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Month_DropList_Drop01_Label") , "01月" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Month_DropList_Drop02_Label") , "02月" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Month_DropList_Drop03_Label") , "03月" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Month_DropList_Drop04_Label") , "04月" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Month_DropList_Drop05_Label") , "05月" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Month_DropList_Drop06_Label") , "06月" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Month_DropList_Drop07_Label") , "07月" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Month_DropList_Drop08_Label") , "08月" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Month_DropList_Drop09_Label") , "09月" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Month_DropList_Drop10_Label") , "10月" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Month_DropList_Drop11_Label") , "11月" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_Month_DropList_Drop12_Label") , "12月" } ,

                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_SureButton_Text" , "PLAY") , "開始" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_SureButton_Text" , "REPLAY") , "重玩" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuCalendar_Board_ReturnButton_Text") , "返回" } ,

                { GetKey(LanguageType.CH_T , "Canvas_SudokuLevel_Board_Page_Label") , "第 {0} 頁" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuLevel_Board_SureButton_Text") , "開始" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuLevel_Board_ReturnButton_Text") , "返回" } ,

                { GetKey(LanguageType.CH_T , "Canvas_SudokuSetting_ReturnButton_Text") , "返回" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuSetting_Board_SudokuSettingToggleTimer_Label") , "計時器" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuSetting_Board_SudokuSettingToggleTimer_Info") , "實時顯示耗時" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuSetting_Board_SudokuSettingToggleError_Label") , "錯誤限制" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuSetting_Board_SudokuSettingToggleError_Info") , "每一局都有錯誤上限" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuSetting_Board_SudokuSettingToggleAudio_Label") , "聲音" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuSetting_Board_SudokuSettingToggleAudio_Info") , "打開或關閉聲音" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuSetting_Board_SudokuSettingToggleDraftHL_Label") , "突出顯示筆記" } ,
                { GetKey(LanguageType.CH_T , "Canvas_SudokuSetting_Board_SudokuSettingToggleDraftHL_Info") , "匹配的筆記也會突出顯示" } ,

                { GetKey(LanguageType.JP , "Canvas_Rate_Title") , "こんにちは" } ,
                { GetKey(LanguageType.JP , "Canvas_Rate_Info") , "我々の数独ゲーマがお気に入れるでしょうか?" } ,
                { GetKey(LanguageType.JP , "Canvas_Rate_Yes_Text") , "はい、採点に行く" } ,
                { GetKey(LanguageType.JP , "Canvas_Rate_No_Text") , "取り消し" } ,

                { GetKey(LanguageType.JP , "Canvas_GameBoard_Share_Text") , "トリプレット" } ,
                { GetKey(LanguageType.JP , "Canvas_GameBoard_Meiritiaozhan_Text") , "毎日挑戦" } ,
                { GetKey(LanguageType.JP , "Canvas_GameBoard_Rongyi_Text") , "簡単" } ,
                { GetKey(LanguageType.JP , "Canvas_GameBoard_Putong_Text") , "中等" } ,
                { GetKey(LanguageType.JP , "Canvas_GameBoard_Kunnan_Text") , "困難" } ,
                { GetKey(LanguageType.JP , "Canvas_GameBoard_Dashi_Text") , "マスタ" } ,

                { GetKey(LanguageType.JP , "Canvas_SudokuHome_GameBoard_Share_Text") , "トリプレット" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuHome_GameBoard_Tiaozhan_Text") , "毎日挑戦" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuHome_GameBoard_Rongyi_Text") , "簡単" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuHome_GameBoard_Putong_Text") , "中等" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuHome_GameBoard_Kunnan_Text") , "困難" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuHome_GameBoard_Dashi_Text") , "マスタ" } ,

                { GetKey(LanguageType.JP , "Canvas_SudokuHome_OptionBoard_Return_Text") , "戻す" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuHome_OptionBoard_Setting_Text") , "設置" } ,

                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Banner_Title" , GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN) , "毎日挑戦" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuLevel_Board_Banner_Title" , GameStarterScp.GAMEMODE.SUDOKU_SHARE) , "トリプレット" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuLevel_Board_Banner_Title" , GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI) , "簡単" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuLevel_Board_Banner_Title" , GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG) , "中等" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuLevel_Board_Banner_Title" , GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN) , "困難" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuLevel_Board_Banner_Title" , GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI) , "マスタ" } ,

                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_SHARE , LanguageType.JP , "Canvas_SudokuBanner_Title") , "トリプレット" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN , LanguageType.JP , "Canvas_SudokuBanner_Title") , "毎日挑戦" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI , LanguageType.JP , "Canvas_SudokuBanner_Title") , "簡単" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG , LanguageType.JP , "Canvas_SudokuBanner_Title") , "中等" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN , LanguageType.JP , "Canvas_SudokuBanner_Title") , "困難" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI , LanguageType.JP , "Canvas_SudokuBanner_Title") , "マスタ" } ,

                { GetKey(LanguageType.JP , "Canvas_SudokuGameOver_Star" , "FINISH") , "Sudoku/GameOver/tankuang07" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuGameOver_Star" , "FAIL") , "Sudoku/GameOver/tankuang09" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuGameOver_Board_Title" , "FINISH") , "完    成" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuGameOver_Board_Title" , "FAIL") , "失    敗" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuGameOver_Board_InfoBar_Game") , "ゲーム:" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_SHARE , LanguageType.JP , "Canvas_SudokuGameOver_Board_InfoBar_GameInfo") , "トリプレット" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN , LanguageType.JP , "Canvas_SudokuGameOver_Board_InfoBar_GameInfo") , "毎日挑戦" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI , LanguageType.JP , "Canvas_SudokuGameOver_Board_InfoBar_GameInfo") , "簡単" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG , LanguageType.JP , "Canvas_SudokuGameOver_Board_InfoBar_GameInfo") , "中等" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN , LanguageType.JP , "Canvas_SudokuGameOver_Board_InfoBar_GameInfo") , "困難" } ,
                { GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI , LanguageType.JP , "Canvas_SudokuGameOver_Board_InfoBar_GameInfo") , "マスタ" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuGameOver_Board_InfoBar_Date" , "DAY") , "日付:" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuGameOver_Board_InfoBar_DateInfo" , "DAY") , "{0}.{1}.{2}" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuGameOver_Board_InfoBar_Date" , "PAGE") , "関所:" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuGameOver_Board_InfoBar_DateInfo" , "PAGE") , "第 {0} 関" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuGameOver_Board_InfoBar_Cost") , "時間消耗:" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuGameOver_Board_InfoBar_CostInfo") , "{0:D2}:{1:D2}:{2:D2}" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuGameOver_Board_InfoBar_Error") , "間違い:" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuGameOver_Board_InfoBar_ErrorInfo") , "{0}" } ,

                { GetKey(LanguageType.JP , "Canvas_SudokuGameOver_ButtonBar_SureButton_Text") , "やり直し" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuGameOver_ButtonBar_ReturnButton_Text") , "次のレベル" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuGameOver_ButtonBar_ReliveButton_Text") , "復活" } ,

                { GetKey(LanguageType.JP , "Canvas_SudokuBanner_Day" , "DAY") , "{0}.{1}.{2}" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuBanner_Day" , "PAGE") , "第 {0} 関" } ,

                { GetKey(LanguageType.JP , "Canvas_SudokuBoard_Error" , "ON") , "間違い: {0}/{1}" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuBoard_Error" , "OFF") , "" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuBoard_Timer" , "ON_1") , "{0:D2}:{1:D2}" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuBoard_Timer" , "ON_2") , "{0}:{1:D2}:{2:D2}" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuBoard_Timer" , "OFF") , "" } ,

                { GetKey(LanguageType.JP , "Canvas_SudokuBoard_ToolsBar_Tools_Undo_Name") , "撤去" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuBoard_ToolsBar_Tools_Eraser_Name") , "消す" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuBoard_ToolsBar_Tools_Pencil_Name") , "鉛筆" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuBoard_ToolsBar_Tools_Help_Name") , "リマインド" } ,

                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Month_Label" , "01") , "{0}年01月" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Month_Label" , "02") , "{0}年02月" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Month_Label" , "03") , "{0}年03月" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Month_Label" , "04") , "{0}年04月" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Month_Label" , "05") , "{0}年05月" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Month_Label" , "06") , "{0}年06月" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Month_Label" , "07") , "{0}年07月" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Month_Label" , "08") , "{0}年08月" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Month_Label" , "09") , "{0}年09月" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Month_Label" , "10") , "{0}年10月" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Month_Label" , "11") , "{0}年11月" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Month_Label" , "12") , "{0}年12月" } ,

                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Month_DropList_Drop01_Label") , "01月" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Month_DropList_Drop02_Label") , "02月" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Month_DropList_Drop03_Label") , "03月" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Month_DropList_Drop04_Label") , "04月" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Month_DropList_Drop05_Label") , "05月" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Month_DropList_Drop06_Label") , "06月" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Month_DropList_Drop07_Label") , "07月" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Month_DropList_Drop08_Label") , "08月" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Month_DropList_Drop09_Label") , "09月" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Month_DropList_Drop10_Label") , "10月" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Month_DropList_Drop11_Label") , "11月" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_Month_DropList_Drop12_Label") , "12月" } ,

                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_SureButton_Text" , "PLAY") , "開始" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_SureButton_Text" , "REPLAY") , "やり直し" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuCalendar_Board_ReturnButton_Text") , "戻す" } ,

                { GetKey(LanguageType.JP , "Canvas_SudokuLevel_Board_Page_Label") , "第 {0} ページ" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuLevel_Board_SureButton_Text") , "開始" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuLevel_Board_ReturnButton_Text") , "戻す" } ,

                { GetKey(LanguageType.JP , "Canvas_SudokuSetting_ReturnButton_Text") , "戻す" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuSetting_Board_SudokuSettingToggleTimer_Label") , "タイマー" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuSetting_Board_SudokuSettingToggleTimer_Info") , "リアル時間顕示" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuSetting_Board_SudokuSettingToggleError_Label") , "間違い制限" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuSetting_Board_SudokuSettingToggleError_Info") , "毎局間違いの上限がある" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuSetting_Board_SudokuSettingToggleAudio_Label") , "音" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuSetting_Board_SudokuSettingToggleAudio_Info") , "オープン又はクローズの音" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuSetting_Board_SudokuSettingToggleDraftHL_Label") , "メモ突出顕示" } ,
                { GetKey(LanguageType.JP , "Canvas_SudokuSetting_Board_SudokuSettingToggleDraftHL_Info") , "紐付けたメモの顕示も目立っている" } ,
                #endregion

            };
        }

        /// <summary>
        /// Gives the location of the saved language choice. persistentDataPath is Unity's
        /// per-application writable folder, so the record survives restarts. Only SaveLanguage and
        /// GetLanguage() call this, and both recompute the path on every call.
        /// </summary>
        static private string GetRecordFilePath()
        {
            // Uses a fixed file name, so each install has exactly one record, and each save
            // replaces the previous choice instead of adding to it.
            return Application.persistentDataPath + "/language.txt";
        }

        /// <summary>
        /// Lists the languages the table knows. Members travel as names, not numbers: SaveLanguage
        /// writes ToString(), the lookups parse names back, and GetKey puts names into keys.
        /// Renaming a member therefore breaks saved records and every key built from it. Reordering
        /// members only changes their numeric values and the iteration order.
        /// </summary>
        public enum LanguageType
        {
            /// <summary>
            /// Implicitly value 0, so default(LanguageType) is EN, even though GetLanguage() falls
            /// back to CH when no record exists.
            /// </summary>
            EN,
            /// <summary>
            /// Returned by GetLanguage() when the record file is absent. It has entries in every
            /// region of the table: JunQi, CubeClear and Sudoku.
            /// </summary>
            CH,
            /// <summary>
            /// Has entries only in the Sudoku region and in the display-name map. Under CH_T,
            /// lookups for objects whose text lives only under a game or mode key miss and log a
            /// warning.
            /// </summary>
            CH_T,
            /// <summary>
            /// Like CH_T, has entries only in the Sudoku region and the display-name map, so game-
            /// and mode-keyed objects find nothing at their shapes under JP.
            /// </summary>
            JP,
        }

        /// <summary>
        /// Yields the members lazily in ascending numeric order, as Enum.GetValues returns them:
        /// EN, CH, CH_T, JP. Each new enumeration reruns the iterator body and calls GetValues
        /// again, so nothing is cached between passes.
        /// </summary>
        static public IEnumerable<LanguageType> LanguageTypeIter()
        {
            // Enum.GetValues returns an untyped Array. The foreach casts each element back to
            // LanguageType, which succeeds because the array holds only this enum's values.
            foreach (LanguageType type in Enum.GetValues(typeof(LanguageType)))
            {
                // Each yield hands one member to the caller before the next is read, so a caller
                // that stops early never touches the remaining members.
                yield return type;
            }
        }

        /// <summary>
        /// Assigned only in the static constructor and never changed afterwards. It holds one entry
        /// for each of the four current LanguageType members.
        /// </summary>
        static private Dictionary<LanguageType , string> LanguageNameOfType;
        /// <summary>
        /// Returns the label for a language. The indexer throws KeyNotFoundException for a member
        /// without an entry, so a member added to LanguageType also needs a line in the
        /// constructor's name map.
        /// </summary>
        static public string GetLanguageName(LanguageType type)
        {
            // Reads the map directly. Unlike GetValue, it has no null fallback, so a missing entry
            // fails loudly instead of returning nothing.
            return LanguageNameOfType[type];
        }

        /// <summary>
        /// Holds the whole lookup table, keyed by the '|'-joined strings GetKey builds. GetValue is
        /// its only reader, and no member writes to it after the static constructor, so the table
        /// is fixed for the life of the process.
        /// </summary>
        static private Dictionary<string , string> languageConf;

        /// <summary>
        /// Persists a language choice as its member name in a UTF-8 text file and replaces any
        /// earlier content. It writes nothing to PlayerPrefs, and GetLanguage(Transform) reads the
        /// language from PlayerPrefs rather than from this file.
        /// </summary>
        static public void SaveLanguage(LanguageType type)
        {
            // Recomputed on every save, so the save and GetLanguage() always agree on the same
            // file location.
            string recordPath = GetRecordFilePath();
            // WriteAllText creates the file or overwrites it whole. An I/O failure, such as a
            // folder that cannot be written, is not caught here and reaches the caller as an
            // exception.
            File.WriteAllText(
                recordPath , type.ToString() , System.Text.Encoding.UTF8);
        }

        /// <summary>
        /// Reads the saved choice back, defaulting to CH when no file exists. Content that
        /// Enum.Parse cannot read as a LanguageType makes it throw, and the exception reaches the
        /// caller.
        /// </summary>
        static public LanguageType GetLanguage()
        {
            // The default covers only a missing file. A file that exists but holds unreadable text
            // throws below rather than falling back to CH.
            LanguageType type = LanguageType.CH;
            // Checked first so that a fresh install, which has no record yet, reads as the default
            // instead of hitting FileNotFoundException from ReadAllText.
            if (File.Exists(GetRecordFilePath()))
            {
                // This Enum.Parse overload is case-sensitive, so "en" would not match EN. What
                // SaveLanguage writes is exactly the string ToString() produced, which this call
                // reads back to the same value.
                type = (LanguageType)Enum.Parse(typeof(LanguageType) , File.ReadAllText(GetRecordFilePath() , System.Text.Encoding.UTF8));
            }
            return type;
        }

        /// <summary>
        /// Builds a lookup key by joining the ToString() of each non-null argument with '|'. Enum
        /// arguments contribute their member name, so GetKey(GameStarterScp.GAME.CUBECLEAR,
        /// LanguageType.EN, "Canvas_ScorePass") gives "CUBECLEAR|EN|Canvas_ScorePass". Argument
        /// order is part of the key: the same values in another order form a different string and
        /// hit a different entry.
        /// </summary>
        static private string GetKey(params object[] args)
        {
            // Collects the segments in a list first, so that null arguments can be dropped before
            // the join instead of leaving empty segments between separators.
            List<string> list = new List<string>();
            // Visits arguments in call order, which fixes the order of segments in the key and is
            // why each lookup shape must pass its values in the same order the table used.
            foreach (object arg in args)
            {
                // Skipping nulls lets callers pass an absent variant. GetKey(LanguageType.EN,
                // "Canvas_ToolsPauseImg_Title", null) gives "EN|Canvas_ToolsPauseImg_Title", the
                // same key the table stores for the two-argument form.
                if (arg == null)
                {
                    // A null anywhere in the list is dropped, not only at the end. A null game in
                    // the middle would shift the remaining segments left and give the shorter
                    // shape's key.
                    continue;
                }

                // ToString on a string returns the string itself. On an enum it returns the member
                // name, or the number for a value that has no named member.
                list.Add(arg.ToString());
            }

            // Segments are joined without escaping, so names and variants must not contain '|' if
            // keys are to stay distinct. The same applies to strings callers pass as variants.
            return string.Join("|", list.ToArray());
        }

        /// <summary>
        /// Returns the table entry for the key GetKey builds from the same arguments, or null when
        /// there is none. GetLanguage(Transform) uses that null as its signal to move on to the
        /// next key shape.
        /// </summary>
        static private string GetValue(params object[] args)
        {
            // Forwards the arguments unchanged, so null variants drop out exactly as they did when
            // the table was built, keeping lookup keys and stored keys in the same form.
            string key = GetKey(args);

            // A missing key yields null instead of the KeyNotFoundException the indexer alone
            // would throw. Stored values are never null, so a null result always means no entry.
            return (languageConf.ContainsKey(key)) ?
                languageConf[key] : null;
        }

        /// <summary>
        /// Builds the object's hierarchy path by walking parent links up to the root, reversing so
        /// the root comes first, and joining names with '_'. An object named Title under
        /// ToolsPauseImg under Canvas gives "Canvas_ToolsPauseImg_Title". Because the whole path is
        /// used, renaming or re-parenting any ancestor changes the key and breaks the lookup.
        /// </summary>
        static private string GetObjName(Transform trans)
        {
            // Collects names leaf-first during the walk. Reversing once at the end is simpler than
            // inserting at the front on every step.
            List<string> names = new List<string>();

            // Starts at the object itself, so its own name becomes the last segment after the
            // reverse.
            Transform currentTrans = trans;
            // Ends when parent is null, which in Unity means a root object of its scene. The path
            // never includes the scene name, so equal hierarchies in different scenes share
            // entries.
            while(currentTrans != null)
            {
                // Takes each name exactly as Unity reports it. That includes the "(Clone)" suffix
                // Unity appends to instantiated objects, which would then become part of the key.
                names.Add(currentTrans.name);
                // Transform.parent is the only link followed, so only ancestors count. Sibling
                // order and the object's components play no part in the key.
                currentTrans = currentTrans.parent;
            }

            // Puts the root first, matching the root-to-leaf order of the paths in the table's
            // keys.
            names.Reverse();

            // The separator can also appear inside a single object name, so the key depends only
            // on the final string. A child named "B_C" under "A" yields the same "A_B_C" as C
            // under B under A.
            return string.Join("_", names.ToArray());
        }

        /// <summary>
        /// Resolves the table entry for an object by trying four key shapes in order and stopping
        /// at the first hit: language+path+variant, then path+variant with no language, then
        /// game+language+path+variant, then gameMode+language+path+variant. The game and mode
        /// shapes run only when PlayerPrefs has "game" or "game_mode". Returns null and logs a
        /// warning when nothing matches. This private overload is distinct from the public
        /// parameterless GetLanguage().
        /// </summary>
        static private string GetLanguage(Transform trans , string type = null)
        {
            // Starts as null so that each later block can test whether an earlier shape already
            // found an entry, and skip its own lookup if so.
            string language = null;
            // Computed once and reused by every shape, so all four lookups share the same path
            // even if the hierarchy were changed in between.
            string name = GetObjName(trans);

            // Takes the language from the PlayerPrefs entry "language_type", not from the file
            // SaveLanguage writes. The stored string must parse as a LanguageType name, or
            // Enum.Parse throws and the exception propagates out of every SetLanguage_* call.
            LanguageType languageType = (LanguageType)Enum.Parse(
                    typeof(LanguageType) , PlayerPrefs.GetString("language_type"));

            // Tries shape one. Language EN, path "Canvas_SudokuLevel_Board_Banner_Title" and
            // variant "SUDOKU_SHARE" give "EN|Canvas_SudokuLevel_Board_Banner_Title|SUDOKU_SHARE".
            // The variant string matches because the table built that key from a GAMEMODE member
            // whose name is that same string.
            language = GetValue(languageType , name , type);
            { // Launcher
                // Shape two covers entries that are the same in every language, such as the audio
                // button icons, which are keyed only by path and an "ON" or "OFF" variant.
                if (language == null)
                {
                    // Path "Canvas_SudokuBoard_AudioButton" with variant "OFF" gives
                    // "Canvas_SudokuBoard_AudioButton|OFF". This is reached only when no
                    // language-specific entry exists for the same path and variant, so adding one
                    // would take precedence.
                    language = GetValue(name , type);
                }
            }
            { // Game
                // Shape three is skipped entirely when PlayerPrefs has no "game" key, so
                // game-specific entries resolve only after a game has been recorded there.
                if (language == null && PlayerPrefs.HasKey("game"))
                {
                    // The stored value must be a GAME member name. Enum.Parse throws on anything
                    // it cannot read, and nothing here catches that exception.
                    GameStarterScp.GAME game = (GameStarterScp.GAME)Enum.Parse(
                        typeof(GameStarterScp.GAME) , PlayerPrefs.GetString("game"));

                    // Puts the game first in this key, unlike shape one, where the language leads.
                    // Game CUBECLEAR, language CH and path "Canvas_ToolsPauseImg_Title" give
                    // "CUBECLEAR|CH|Canvas_ToolsPauseImg_Title".
                    language = GetValue(game , languageType , name , type);
                }
            }
            { // GameMode
                // Shape four runs last, so a game-level entry for the same path wins over a
                // mode-level one. Mode-level entries let one path, such as the score info text,
                // carry a different format string in each mode.
                if (language == null && PlayerPrefs.HasKey("game_mode"))
                {
                    // HasKey only decides whether this parse runs; the stored content must still
                    // parse as a GAMEMODE name, or Enum.Parse throws.
                    GameStarterScp.GAMEMODE gameMode = (GameStarterScp.GAMEMODE)Enum.Parse(
                        typeof(GameStarterScp.GAMEMODE) , PlayerPrefs.GetString("game_mode"));

                    // Mode CUBECLEAR_BAOSHI, language EN and path "Canvas_ScoreInfoText" give
                    // "CUBECLEAR_BAOSHI|EN|Canvas_ScoreInfoText". That entry is a two-placeholder
                    // format string that SetLanguage_Text fills. Mode entries carry no variant, so
                    // a non-null type makes this shape miss.
                    language = GetValue(gameMode , languageType , name , type);
                }
            }

            // Reaching here means every shape that ran missed. Every SetLanguage_* caller treats
            // null as leave the component unchanged.
            if (language == null)
            {
                // The warning names only the path, not the language, game, mode or variant, so
                // those values are needed separately to reproduce a miss.
                Debug.LogWarning(string.Format("Does not find the name of [{0}]", name));
            }

            // Returns either the first matching entry or null. The value may be text, a format
            // string or a Resources path; which one depends only on the table, not on this method.
            return language;
        }

        /// <summary>
        /// Replaces a RawImage's texture with the asset at the Resources path the table gives for
        /// this object. The RectTransform keeps its size, so a texture with a different aspect
        /// ratio is stretched to fit. SetLanguage_RawImage2 resizes the rect instead.
        /// </summary>
        public static void SetLanguage_RawImage(Transform trans , string type = null)
        {
            // Both branches pass the variant through. When it is null, GetKey drops it, so the key
            // is the bare path.
            string nameMap = (type == null) ?
                GetLanguage(trans) : GetLanguage(trans , type);

            // On a miss nothing changes, so the object keeps whatever texture it already had, such
            // as the one assigned in the scene.
            if (nameMap != null)
            {
                // The object must carry a RawImage; without one, the texture assignment below
                // throws.
                RawImage rawImage = trans.GetComponent<RawImage>();
                RectTransform rectTransform = trans.GetComponent<RectTransform>();

                // Resources.Load returns null when no Texture2D exists at the path, and that null
                // is assigned as-is. Table paths carry no extension and are relative to a
                // Resources folder, as Resources.Load requires.
                rawImage.texture = Resources.Load<Texture2D>(nameMap);
            }
        }

        /// <summary>
        /// Works like SetLanguage_RawImage but fits the new texture to the object's original width
        /// while keeping the texture's own aspect ratio, so the height follows. A 200x80 rect given
        /// a 400x100 texture becomes 400x100 after SetNativeSize. The width ratio is 200/400 = 0.5,
        /// and the final size is 200x50.
        /// </summary>
        public static void SetLanguage_RawImage2(Transform trans , string type = null)
        {
            // Resolves through the same four key shapes as every other setter, so one table entry
            // serves either RawImage method.
            string nameMap = (type == null) ?
                GetLanguage(trans) : GetLanguage(trans , type);

            // On a miss both the texture and the rect size stay untouched. None of the sizing
            // steps below run.
            if (nameMap != null)
            {
                // The object must carry a RawImage; without one, the texture assignment throws.
                RawImage rawImage = trans.GetComponent<RawImage>();
                // The object must also carry a RectTransform, since its sizeDelta is read and
                // rewritten below.
                RectTransform rectTransform = trans.GetComponent<RectTransform>();
                // Captured before SetNativeSize overwrites it. This is the width the result is
                // scaled back to.
                Vector2 originalRectTransformSizeDelta = rectTransform.sizeDelta;

                // Loaded before SetNativeSize, so the native size is the new texture's pixel size
                // rather than the old one's.
                rawImage.texture = Resources.Load<Texture2D>(nameMap);
                // Sets sizeDelta to the texture's pixel dimensions. The order matters, because the
                // scale below needs both the old size and the native size.
                rawImage.SetNativeSize();

                // Read after SetNativeSize, so it holds the new texture's pixel size, 400x100 in
                // the worked example.
                Vector2 currentRectTransformSizeDelta = rectTransform.sizeDelta;
                // Old width over native width, 200/400 = 0.5 in the example. A texture narrower
                // than the original rect gives a factor above 1 and enlarges the rect.
                float widthRate = originalRectTransformSizeDelta.x / currentRectTransformSizeDelta.x;
                float heightRate = originalRectTransformSizeDelta.y / currentRectTransformSizeDelta.y;
                // Only the width ratio drives the scale, which is what keeps the width fixed and
                // lets the height follow the texture's aspect ratio.
                float rate = widthRate;

                // One factor for the whole vector keeps the aspect ratio: (400, 100) * 0.5 = (200,
                // 50). sizeDelta equals the rect's size only when the anchors are not stretched.
                // With stretched anchors it is an offset from the anchor box instead.
                rectTransform.sizeDelta = currentRectTransformSizeDelta * rate;
            }
        }

        /// <summary>
        /// Sets an Image's sprite from the Resources path the table gives for this object. Only the
        /// sprite changes; the rect keeps its size, and the new sprite is drawn into it according
        /// to the Image's type and preserveAspect settings.
        /// </summary>
        static public void SetLanguage_Image(Transform trans , string type = null)
        {
            // Resolves through the same four key shapes as the other setters, with the variant
            // dropped when null.
            string nameMap = (type == null) ?
                GetLanguage(trans) : GetLanguage(trans , type);

            // A miss leaves the current sprite in place.
            if (nameMap != null)
            {
                // The object must carry an Image; without one, the next line throws.
                Image image = trans.GetComponent<Image>();
                // Resources.Load<Sprite> finds the asset only if the texture at that path is
                // imported as a sprite. Otherwise it returns null and the Image is left without a
                // sprite.
                image.sprite = Resources.Load<Sprite>(nameMap);
            }
        }

        /// <summary>
        /// An extension method, callable as trans.SetLanguage_Text(...). With no extra arguments
        /// the entry is shown verbatim; with arguments it is used as a composite format string.
        /// Because type precedes params, a caller passing format arguments without a variant must
        /// pass null for type, as in trans.SetLanguage_Text(null, 2, 3).
        /// </summary>
        static public void SetLanguage_Text(this Transform trans , string type = null , params object[] args)
        {
            // Resolves through the same four key shapes as the image and material setters, so the
            // entry must hold text, not a Resources path, for this setter to show something
            // readable.
            string nameMap = (type == null) ?
                GetLanguage(trans) : GetLanguage(trans , type);

            // A miss leaves the Text unchanged, so whatever string the object already showed stays
            // visible.
            if (nameMap != null)
            {
                // The object must carry a UI Text component; without one, the assignment below
                // throws.
                UnityEngine.UI.Text text = trans.GetComponent<UnityEngine.UI.Text>();
                // With the params form, args is an empty array rather than null when no arguments
                // are given. Calling with a single null after type binds that null to args itself,
                // and .Length then throws.
                if (args.Length != 0)
                {
                    // Fills placeholders by index: "Error: {0}/{1}" with 2 and 3 gives "Error:
                    // 2/3", and "{0:D2}:{1:D2}" with 5 and 7 gives "05:07". D2 needs integer
                    // arguments. Fewer arguments than the highest index requires makes
                    // string.Format throw FormatException.
                    text.text = string.Format(nameMap , args);
                }
                else
                {
                    // Without arguments, any {0} in the entry stays as literal text. Color tags in
                    // entries render as colors only when the Text component has rich text enabled.
                    text.text = nameMap;
                }
            }
        }

        /// <summary>
        /// Sets the main texture of the object's MeshRenderer material from the table's Resources
        /// path, for 3D objects that show localized art, such as the gift plane.
        /// </summary>
        static public void SetLanguage_Mesh_Material(Transform trans , string type = null)
        {
            // Resolves through the same four key shapes as the other setters; the entry must be a
            // texture path for the load below to find anything.
            string nameMap = (type == null) ?
                GetLanguage(trans) : GetLanguage(trans , type);

            // A miss leaves the material and its texture as they were.
            if (nameMap != null)
            {
                // The object must carry a MeshRenderer; without one, the next line throws.
                MeshRenderer meshRenderer = trans.GetComponent<MeshRenderer>();
                // Reading .material gives this renderer its own instance of the material on first
                // access, so the change affects only this object and not others sharing the
                // original. Resources.Load<Texture> returns null for a missing asset, which clears
                // the main texture.
                meshRenderer.material.mainTexture = Resources.Load<Texture>(nameMap);
            }
        }
    }
}
