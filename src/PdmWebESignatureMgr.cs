/*
 * Calls the e-signature server functions under the current login role: a generic graph call,
 * signature reads for an object or a document, signature writes, and a check that a signer's info
 * is complete. Both read methods post the object id and class, then walk the returned list. For
 * each signature flagged as a picture signature, they download the picture file and store its
 * local path on that signature. A picture-flagged signature with no picture reference makes the
 * readers throw, while SignatureEmpInfo reports the same case as false.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Briteza.Base.Object;
using Briteza.Base.CommonDataInfo;
using Briteza.Base.WebService;
using Briteza.Base.WebServiceMgr;
using Briteza.Pdm.Global;
using Briteza.Base.Global;
using Briteza.Base.FunctionAssistant;
using Briteza.Base.DataHandler;
using Executive = Briteza.Base.DataHandler.Executive;

namespace Briteza.Pdm.WebServiceMgr
{
    public class PdmWebESignatureMgr
    {
        /// <summary>
        /// 通用签名
        /// </summary>
        /// <param name="_jgraph"></param>
        /// <param name="_interface"></param>
        /// <returns></returns>
        public static BritezaGraph ESignature(BritezaGraph _jgraph, string _interface)
        {
            // This follows the same shape as the drawing and mobile calls but is bound to the
            // e-signature module group and the login role.
            WebParamCreator pc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            pc.AddString("fun", _interface);
            pc.AddSerializeableObject("graph", _jgraph);

            string strJson = pc.ToJson();

            BritezaGraph result = AppInvoke.Instance.POSTMiddleModel<BritezaGraph>(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke",
                PdmFunConstans.MODULE_ESIGNATURE,
                strJson);

            return result;
        }

        /// <summary>
        /// 获取电子签章
        /// </summary>
        /// <param name="_objID"></param>
        /// <param name="_objClass"></param>
        /// <returns></returns>
        public static IList<BritezaObject> SignatureRead(long _objID, string _objClass)
        {
            WebParamCreator pc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            pc.AddString("fun", "SignatureRead");
            // The target object is identified by its id together with its class name.
            pc.AddLong("objID", _objID);
            pc.AddString("objClass", _objClass);

            string strJson = pc.ToJson();

            IList<BritezaObject> lstSign = AppInvoke.Instance.POSTMiddleModel<IList<BritezaObject>>(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke",
                PdmFunConstans.MODULE_ESIGNATURE,
                strJson);

            // The returned objects are updated in place and the same list is returned; entries
            // without the picture flag pass through untouched. For example, with three signatures
            // where only the second is flagged, one download happens.
            foreach (BritezaObject jobjSign in lstSign)
            {
                //若为手写图片签名，则将当前签名人的手写图片文件加载
                if (CommonFunction.ConvertToBool(jobjSign.GetPropVal(BritezaPdmConstants.PROP_SIGNATURE_USE_PICTURE)))
                {
                    string strSignPicFilePath = jobjSign.GetPropVal(BritezaPdmConstants.PROP_SIGNATURE_SIGNPICTURE);

                    // For a picture signature, a null or whitespace-only reference is an error.
                    // The exception names the signature by key and stops the whole read, so no
                    // later entry is processed.
                    if (strSignPicFilePath == null || strSignPicFilePath.Trim() == "")
                    {
                        throw (new Exception(string.Format("对象签名指定了图片签名，但记录图片信息为空!key:{0}", jobjSign.GetKeyString())));
                    }

                    // The helper turns the stored reference into a local file path, and callers
                    // read that path from the path-file property.
                    string strPictureLocalPathFile =
                        SysFileHelper.DownloadSignPicFile(strSignPicFilePath);

                    jobjSign.SetPropVal(BritezaPdmConstants.PROP_SIGNATURE_SIGNPICTURE_PATHFILE, strPictureLocalPathFile);
                }
            }

            return lstSign;
        }

        /// <summary>
        /// 按照文档获取电子已签名名单
        /// </summary>
        /// <param name="_objID"></param>
        /// <param name="_objClass"></param>
        /// <returns></returns>
        public static IList<BritezaObject> DocumentSignatureRead(long _objID, string _objClass)
        {
            WebParamCreator pc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            // The flow matches SignatureRead; only the fun value differs.
            pc.AddString("fun", "DocumentSignatureRead");
            pc.AddLong("objID", _objID);
            pc.AddString("objClass", _objClass);

            string strJson = pc.ToJson();

            IList<BritezaObject> lstSign = AppInvoke.Instance.POSTMiddleModel<IList<BritezaObject>>(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke",
                PdmFunConstans.MODULE_ESIGNATURE,
                strJson);

            foreach (BritezaObject jobjSign in lstSign)
            {
                //若为手写图片签名，则将当前签名人的手写图片文件加载
                if (CommonFunction.ConvertToBool(jobjSign.GetPropVal(BritezaPdmConstants.PROP_SIGNATURE_USE_PICTURE)))
                {
                    string strSignPicFilePath = jobjSign.GetPropVal(BritezaPdmConstants.PROP_SIGNATURE_SIGNPICTURE);

                    // As in SignatureRead, a flagged entry without a reference aborts the read for
                    // the whole list.
                    if (strSignPicFilePath == null || strSignPicFilePath.Trim() == "")
                    {
                        throw (new Exception(string.Format("对象签名指定了图片签名，但记录图片信息为空!key:{0}", jobjSign.GetKeyString())));
                    }

                    string strPictureLocalPathFile =
                        SysFileHelper.DownloadSignPicFile(strSignPicFilePath);

                    jobjSign.SetPropVal(BritezaPdmConstants.PROP_SIGNATURE_SIGNPICTURE_PATHFILE, strPictureLocalPathFile);
                }
            }

            return lstSign;
        }

        /// <summary>
        /// 保存电子签章
        /// </summary>
        /// <param name="_objID"></param>
        /// <param name="_objClass"></param>
        /// <param name="_lSignPersonID"></param>
        /// <param name="_strSignTime"></param>
        /// <param name="_bHandSign"></param>
        /// <returns></returns>
        public static IList<BritezaObject> SignatureWrite(long _objID, string _objClass, long _lSignPersonID, string _strSignTime,
            IList<KeyValuePair<string, string>> _lstCfgNameItem, bool _bHandSign = false, string _signDescription = "")
        {
            WebParamCreator pc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            pc.AddString("fun", "SignatureWrite");
            pc.AddLong("objID", _objID);
            pc.AddString("objClass", _objClass);
            // The signer is passed by id and the time as a string; this code does no parsing or
            // format check on the time.
            pc.AddLong("signPersonID", _lSignPersonID);
            pc.AddString("signTime", _strSignTime);
            // handSign defaults to false and signDescription to an empty string.
            pc.AddBool("handSign", _bHandSign);
            pc.AddString("signDescription", _signDescription);
            // The config name and value pairs go out under lstCfgNameItem.
            pc.AddSerializeableObject<KeyValuePair<string, string>>("lstCfgNameItem", _lstCfgNameItem);

            string strJson = pc.ToJson();

            IList<BritezaObject> result = AppInvoke.Instance.POSTMiddleModel<IList<BritezaObject>>(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke",
                PdmFunConstans.MODULE_ESIGNATURE,
                strJson);

            return result;
        }

        /// <summary>
        /// 根据电子签名配置，查询签名用户姓名，组织签字，从组织签字中取得是否使用手绘签名，返回是否成功取得签名信息
        ///（由于做积木需要批量校验按文档扫描的签名配板对象配置，调用此方法）
        /// </summary>
        /// <param name="_objID"></param>
        /// <param name="_objClass"></param>
        /// <param name="_lstCfgNameItem"></param>
        /// <returns></returns>
        public static bool SignatureEmpInfo(long _objID, string _objClass, IList<KeyValuePair<string, string>> _lstCfgNameItem)
        {
            // The result starts as true, so a signer without the picture flag counts as complete.
            bool bResult = true;

            WebParamCreator pc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            pc.AddString("fun", "SignatureEmpInfo");
            pc.AddLong("objID", _objID);
            pc.AddString("objClass", _objClass);
            pc.AddSerializeableObject<KeyValuePair<string, string>>("lstCfgNameItem", _lstCfgNameItem);

            string strJson = pc.ToJson();

            BritezaObject result = AppInvoke.Instance.POSTMiddleModel<BritezaObject>(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke",
                PdmFunConstans.MODULE_ESIGNATURE,
                strJson);

            // Only the picture case is tested. A true flag with a blank or whitespace reference
            // gives false; a true flag with a reference, or a false flag, gives true.
            if (CommonFunction.ConvertToBool(result.GetPropVal(BritezaPdmConstants.PROP_SIGNATURE_USE_PICTURE)))
            {
                // Unlike the read methods, nothing is downloaded here; only the presence of the
                // reference is checked.
                if (string.IsNullOrWhiteSpace(result.GetPropVal(BritezaPdmConstants.PROP_SIGNATURE_SIGNPICTURE)))
                {
                    bResult = false;
                }
            }

            return bResult;
        }
    }
}
