/*
 * Forwards sales, purchasing, personal-centre and ERP price requests from this form to a remote
 * service, and turns each reply into PBCom dictionary or array objects. Each public method builds
 * one request object, either from its own arguments or from keys in a parameter dictionary, and
 * sends it through the shared _client field with DoExcute. The reply's ErrMsg is checked before
 * any payload field is read. Methods report failure only through the ref arg_msg string, which is
 * cleared on entry. A server error message or the text of any caught exception ends up in arg_msg.
 * The methods write no fields, so no call order between them is required here.
 */
using DirectService.Server.Com.ROS;
using DirectService.Server.Com.ROS.Model;
using TelteVel.PBCom;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;
using System.Windows.Forms;



namespace WelbeNex
{
    /// <summary>
    /// FX_JS应用com方法(直接返回ljparser对象)
    /// </summary>
	public sealed partial class FXAppCom : Form
    {
        #region  销售

        /// <summary>
        /// 获取待办销售单列表
        /// </summary>
        public TelteVel.PBCom.IArrOfPBDictionary GetSaleToDoList(string token, ref string arg_msg)
        {
            // Clearing arg_msg first makes an empty arg_msg after return mean success. Otherwise a
            // message left in the caller's ref variable by an earlier call would read as a
            // failure.
            arg_msg = string.Empty;
            // The array is created before the try, so on a server error or an exception the caller
            // gets an empty array rather than whatever was in ds.
            TelteVel.PBCom.ArrOfPBDictionary ds = new TelteVel.PBCom.ArrOfPBDictionary();
            try
            {
                GetSaleToDoListRequest req = new GetSaleToDoListRequest()
                {
                    token = token
                };
                var ret = _client.DoExcute<GetSaleToDoListResponse>(req);
                // Server-side failures arrive as text in ErrMsg rather than as an exception. Any
                // non-empty value is copied out and the empty array is returned without reading
                // packets.
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                    return ds;
                }
                // This line is only reached when ErrMsg is null or empty. ds is replaced, not
                // filled, so if ArrFromList throws, the result is still the empty array from the
                // start of the method.
                ds = ArrFromList(ret.packets);
            }
            catch (Exception ex)
            {
                // Every exception raised while building the request, calling the server or
                // converting the reply is caught here, and none reach the caller.
                Trace.Write(ex.ToString());
                // arg_msg holds the whole exception text, including the stack trace, not just the
                // message. That is the same text written to the trace listeners.
                arg_msg = ex.ToString();
            }
            return ds;
        }

        /// <summary>
        /// Follows the same steps as GetSaleToDoList with its own request and response types. It
        /// returns the converted packets, or an empty array with arg_msg set.
        /// </summary>
        public TelteVel.PBCom.IArrOfPBDictionary GetSaleDoneList(string token, ref string arg_msg)
        {
            arg_msg = string.Empty;
            TelteVel.PBCom.ArrOfPBDictionary ds = new TelteVel.PBCom.ArrOfPBDictionary();
            try
            {
                GetSaleDoneListRequest req = new GetSaleDoneListRequest()
                {
                    token = token
                };
                var ret = _client.DoExcute<GetSaleDoneListResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                    return ds;
                }
                ds = ArrFromList(ret.packets);
            }
            catch (Exception ex)
            {
                Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return ds;
        }

        /// <summary>
        /// Returns one dictionary with two keys: sptPrice, the reply's sptPrice as a dictionary,
        /// and sptPricemx, its detail list as an array. When ErrMsg is set, the dictionary comes
        /// back with neither key.
        /// </summary>
        public TelteVel.PBCom.IPBDictionary GetReceSptPrice(string token, string sn, ref string arg_msg)
        {
            arg_msg = string.Empty;
            TelteVel.PBCom.PBDictionary ds = new TelteVel.PBCom.PBDictionary();
            try
            {
                GetReceSptPriceRequest req = new GetReceSptPriceRequest()
                {
                    token = token,
                    sn = sn
                };
                var ret = _client.DoExcute<GetReceSptPriceResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                    return ds;
                }
                // The keys are set one after the other. If the second conversion throws, the
                // caller gets a dictionary that already holds sptPrice while arg_msg carries the
                // exception text, so check arg_msg before trusting either key.
                ds.setobject("sptPrice", ljparser.JsonParse<TelteVel.PBCom.PBDictionary>(ret.sptPrice));
                ds.setobject("sptPricemx", ArrFromList(ret.sptPricemx));
            }
            catch (Exception ex)
            {
                Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return ds;
        }

        /// <summary>
        /// 发送报价
        /// </summary>
        public void SendQuote(string token, string oriSN, string postscript, TelteVel.PBCom.IArrOfPBDictionary mxs, ref string arg_msg)
        {
            // The method returns nothing, so an empty arg_msg after the call is the only sign the
            // server accepted the quote.
            arg_msg = string.Empty;

            try
            {
                // mxs is converted to a typed list of FxSptPricemx inside the initializer. A
                // conversion failure is therefore thrown before DoExcute runs and ends up in
                // arg_msg, with no request sent.
                SendQuoteRequest req = new SendQuoteRequest()
                {
                    token = token,
                    oriSN = oriSN,
                    postscript = postscript,
                    mxs = ljparser.JsonParse<List<FxSptPricemx>>(mxs)
                };
                var ret = _client.DoExcute<SendQuoteResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                }
            }
            catch (Exception ex)
            {
                Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
        }

        /// <summary>
        /// Same shape as GetReceSptPrice, with the keys buytask and buytaskMxs. If filling
        /// buytaskMxs throws, the dictionary can already hold buytask.
        /// </summary>
        public TelteVel.PBCom.IPBDictionary GetReceBuytask(string token, string sn, ref string arg_msg)
        {
            arg_msg = string.Empty;
            TelteVel.PBCom.PBDictionary ds = new TelteVel.PBCom.PBDictionary();
            try
            {
                GetReceBuytaskRequest req = new GetReceBuytaskRequest()
                {
                    token = token,
                    sn = sn
                };
                var ret = _client.DoExcute<GetReceBuytaskResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                    return ds;
                }
                // buytask is set before buytaskMxs. On success, both keys are present.
                ds.setobject("buytask", ljparser.JsonParse<TelteVel.PBCom.PBDictionary>(ret.buytask));
                ds.setobject("buytaskMxs", ArrFromList(ret.buytaskMxs));
            }
            catch (Exception ex)
            {
                Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return ds;
        }
        /// <summary>
        /// Sends only token and sn. Success or failure is reported through arg_msg alone.
        /// </summary>
        public void AcceptBuytask(string token, string sn, ref string arg_msg)
        {
            arg_msg = string.Empty;

            try
            {
                AcceptBuytaskRequest req = new AcceptBuytaskRequest()
                {
                    token = token,
                    sn = sn
                };
                var ret = _client.DoExcute<AcceptBuytaskResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                }
            }
            catch (Exception ex)
            {
                Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
        }

        /// <summary>
        /// The paging and filter arguments are passed through unchanged. No range or format check
        /// is made here on pageSize, pageNum, status, dateA, dateZ or likeStr.
        /// </summary>
        public TelteVel.PBCom.IPBDictionary GetSaletask(string token, int pageSize, int pageNum, int status, string dateA, string dateZ, string likeStr, ref string arg_msg)
        {
            arg_msg = string.Empty;
            TelteVel.PBCom.PBDictionary ds = new TelteVel.PBCom.PBDictionary();
            try
            {
                GetSaletaskRequest req = new GetSaletaskRequest()
                {
                    token = token,
                    pageSize = pageSize,
                    pageNum = pageNum,
                    status = status,
                    dateA = dateA,
                    dateZ = dateZ,
                    likeStr = likeStr
                };
                var ret = _client.DoExcute<GetSaletaskResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                    return ds;
                }
                // Unlike the other dictionary-returning methods, the whole response object is
                // converted instead of chosen fields. The caller sees the reply's fields under
                // their own names, not under keys such as "list".
                ds = ljparser.JsonParse<TelteVel.PBCom.PBDictionary>(ret);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return ds;
        }

        /// <summary>
        /// taskid is sent as given. On success the reply's mxs list is returned as an array;
        /// otherwise an empty array is returned with arg_msg set.
        /// </summary>
        public TelteVel.PBCom.IArrOfPBDictionary GetSaletaskmx(string token, int taskid, ref string arg_msg)
        {
            arg_msg = string.Empty;
            TelteVel.PBCom.ArrOfPBDictionary ds = new TelteVel.PBCom.ArrOfPBDictionary();
            try
            {
                GetSaletaskmxRequest req = new GetSaletaskmxRequest()
                {
                    token = token,
                    taskid = taskid
                };
                var ret = _client.DoExcute<GetSaletaskmxResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                    return ds;
                }
                ds = ArrFromList(ret.mxs);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return ds;
        }
        /// <summary>
        /// mxs is converted to List&lt;FxSaletaskmx&gt;, the same element type
        /// EditSaletaskmxQtyReady uses for its list. A conversion failure is caught before any
        /// request is sent.
        /// </summary>
        public void SendOutwareMx(string token, string postscript, TelteVel.PBCom.IArrOfPBDictionary mxs, ref string arg_msg)
        {
            arg_msg = string.Empty;

            try
            {
                SendOutwareMxRequest req = new SendOutwareMxRequest()
                {
                    token = token,
                    postscript = postscript,
                    mxs = ljparser.JsonParse<List<FxSaletaskmx>>(mxs)
                };
                var ret = _client.DoExcute<SendOutwareMxResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }
        #endregion

        #region   采购
        /// <summary>
        /// 买货反馈
        /// </summary>
        public void FeedbackBuytask(string token, string orisn, string redscrp, string redscrp2, string postscript, TelteVel.PBCom.IArrOfPBDictionary mxs, ref string arg_msg)
        {
            // orisn, redscrp, redscrp2 and postscript are forwarded unchanged. mxs is converted to
            // List<FxBuyTaskMx>, so its dictionaries must convert to that type or the call fails
            // through the catch.
            arg_msg = string.Empty;

            try
            {
                FeedbackBuytaskRequest req = new FeedbackBuytaskRequest()
                {
                    token = token,
                    orisn = orisn,
                    redscrp = redscrp,
                    redscrp2 = redscrp2,
                    postscript = postscript,
                    mxs = ljparser.JsonParse<List<FxBuyTaskMx>>(mxs)
                };
                var ret = _client.DoExcute<FeedbackBuytaskResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }
        #endregion

        #region 个人中心

        /// <summary>
        /// Returns the reply's jds list as an array, or an empty array with arg_msg set.
        /// </summary>
        public TelteVel.PBCom.IArrOfPBDictionary GetWrkgrpJdByTaskid(string token, int taskid, ref string arg_msg)
        {
            arg_msg = string.Empty;
            TelteVel.PBCom.ArrOfPBDictionary ds = new TelteVel.PBCom.ArrOfPBDictionary();
            try
            {
                GetWrkgrpJdByTaskidRequest req = new GetWrkgrpJdByTaskidRequest()
                {
                    token = token,
                    taskid = taskid
                };
                var ret = _client.DoExcute<GetWrkgrpJdByTaskidResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                    return ds;
                }
                ds = ArrFromList(ret.jds);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return ds;
        }

        /// <summary>
        /// Converts the caller's array to List&lt;FxWrkgrpJd&gt; and sends it in one request.
        /// DelWrkgrpJd builds the same shape and differs only in its request and response types.
        /// </summary>
        public void AddWrkgrpJd(string token, TelteVel.PBCom.IArrOfPBDictionary jds, ref string arg_msg)
        {
            arg_msg = string.Empty;

            try
            {
                AddWrkgrpJdRequest req = new AddWrkgrpJdRequest
                {
                    token = token,
                    jds = ljparser.JsonParse<List<FxWrkgrpJd>>(jds)
                };
                var ret = _client.DoExcute<AddWrkgrpJdResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                    // The early return only leaves the method. The result is the same as falling
                    // through, since nothing follows the try.
                    return;
                }
            }
            catch (Exception ex)
            {
                Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
        }
        /// <summary>
        /// Removal counterpart of AddWrkgrpJd. It uses the same FxWrkgrpJd list conversion, and its
        /// outcome is known only from arg_msg.
        /// </summary>
        public void DelWrkgrpJd(string token, TelteVel.PBCom.IArrOfPBDictionary jds, ref string arg_msg)
        {
            arg_msg = string.Empty;

            try
            {
                DelWrkgrpJdRequest req = new DelWrkgrpJdRequest
                {
                    token = token,
                    jds = ljparser.JsonParse<List<FxWrkgrpJd>>(jds)
                };
                var ret = _client.DoExcute<DelWrkgrpJdResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
        }

        /// <summary>
        /// Takes one dictionary instead of separate arguments and reads its "token" string and
        /// "list" array. These reads happen inside the try, so a null parm throws a
        /// NullReferenceException that ends up in arg_msg.
        /// </summary>
        public void EditSaletaskmxQtyReady(TelteVel.PBCom.IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;

            try
            {
                // The list is converted to List<FxSaletaskmx>, the element type SendOutwareMx also
                // uses.
                EditSaletaskmxQtyReadyRequest req = new EditSaletaskmxQtyReadyRequest
                {
                    token = parm.getstring("token"),
                    list = ljparser.JsonParse<List<FxSaletaskmx>>(parm.getpbarray("list"))
                };
                var ret = _client.DoExcute<EditSaletaskmxQtyReadyResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
        }

        /// <summary>
        /// Callers of this method get a compiler warning from the Obsolete attribute. The body
        /// still sends the request and returns the reply's logs list as an array.
        /// </summary>
        [Obsolete("本方法已停用,调用本方法返回字段信息不全")]
        public TelteVel.PBCom.IArrOfPBDictionary GetOutwareLogByTaskid(string token, int taskid, ref string arg_msg)
        {
            arg_msg = string.Empty;
            TelteVel.PBCom.ArrOfPBDictionary ds = new TelteVel.PBCom.ArrOfPBDictionary();
            try
            {
                GetOutwareLogByTaskidRequest req = new GetOutwareLogByTaskidRequest()
                {
                    token = token,
                    taskid = taskid
                };
                var ret = _client.DoExcute<GetOutwareLogByTaskidResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                    return ds;
                }
                ds = ArrFromList(ret.logs);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return ds;
        }

        /// <summary>
        /// timeA and timeZ are forwarded as strings without being parsed. Any format rule for them
        /// is left to the server.
        /// </summary>
        public TelteVel.PBCom.IArrOfPBDictionary GetSaleReceHis(string token, string timeA, string timeZ, ref string arg_msg)
        {
            arg_msg = string.Empty;
            TelteVel.PBCom.ArrOfPBDictionary ds = new TelteVel.PBCom.ArrOfPBDictionary();
            try
            {
                GetSaleReceHisRequest req = new GetSaleReceHisRequest()
                {
                    token = token,
                    timeA = timeA,
                    timeZ = timeZ
                };
                var ret = _client.DoExcute<GetSaleReceHisResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                    return ds;
                }
                ds = ArrFromList(ret.packets);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return ds;
        }

        /// <summary>
        /// Same as GetSaleReceHis with its own request and response types. It returns the reply's
        /// packets as an array.
        /// </summary>
        public TelteVel.PBCom.IArrOfPBDictionary GetSaleSendHis(string token, string timeA, string timeZ, ref string arg_msg)
        {
            arg_msg = string.Empty;
            TelteVel.PBCom.ArrOfPBDictionary ds = new TelteVel.PBCom.ArrOfPBDictionary();
            try
            {
                GetSaleSendHisRequest req = new GetSaleSendHisRequest()
                {
                    token = token,
                    timeA = timeA,
                    timeZ = timeZ
                };
                var ret = _client.DoExcute<GetSaleSendHisResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                    return ds;
                }
                ds = ArrFromList(ret.packets);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return ds;
        }
        #endregion

        #region erp价格申请相关
        /// <summary>
        /// Only the "token" key is read from parm, and other keys are ignored. On success the
        /// reply's List is placed under the "list" key through PBArrFromList.
        /// </summary>
        public TelteVel.PBCom.IPBDictionary GetMyCustList(TelteVel.PBCom.IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            TelteVel.PBCom.PBDictionary ds = new TelteVel.PBCom.PBDictionary();
            try
            {
                GetMyCustListRequest req = new GetMyCustListRequest()
                {
                    token = parm.getstring("token"),
                };
                var ret = _client.DoExcute<GetMyCustListResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                    return ds;
                }
                ds.setobject("list", PBArrFromList(ret.List));
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return ds;
        }

        /// <summary>
        /// The request is built from the parm keys token, sendcusid, receivereltype and
        /// receiverelid. The last two are read as integers.
        /// </summary>
        public TelteVel.PBCom.IPBDictionary GetBuytaskRqdate(TelteVel.PBCom.IPBDictionary parm, ref string arg_msg)
        {
            string token = parm.getstring("token");
            string sn = parm.getstring("sn");
            arg_msg = string.Empty;
            TelteVel.PBCom.PBDictionary ds = new TelteVel.PBCom.PBDictionary();
            try
            {
                GetBuytaskRqdateRequest req = new GetBuytaskRqdateRequest()
                {
                    token = parm.getstring("token"),
                    sendcusid = parm.getstring("sendcusid"),
                    receivereltype = parm.getint("receivereltype"),
                    receiverelid = parm.getint("receiverelid"),
                };
                var ret = _client.DoExcute<GetBuytaskRqdateResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                    return ds;
                }
                // On success, the result holds the reply's List under the "list" key. On failure
                // it is an empty dictionary.
                ds.setobject("list", PBArrFromList(ret.List));
            }
            catch (Exception ex)
            {
                Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return ds;
        }

        public void ReBuytaskRqdate(TelteVel.PBCom.IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;

            try
            {
                // The reqlist array is read before the request is built. It is then converted to
                // List<FxBuyTaskRqdate> in the initializer, so a bad element fails before anything
                // is sent.
                var reqlist = parm.getpbarray("reqlist");

                // Besides reqlist, postscript is forwarded as a string and ifsend as an integer,
                // both taken unchanged from parm.
                ReBuytaskRqdateRequest req = new ReBuytaskRqdateRequest()
                {
                    token = parm.getstring("token"),
                    sendcusid = parm.getstring("sendcusid"),
                    receivereltype = parm.getint("receivereltype"),
                    receiverelid = parm.getint("receiverelid"),
                    postscript = parm.getstring("postscript"),
                    ifsend = parm.getint("ifsend"),
                    reqlist = ljparser.JsonParse<List<FxBuyTaskRqdate>>(reqlist)
                };
                var ret = _client.DoExcute<ReBuytaskRqdateResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
        }

        /// <summary>
        /// The date range comes from the dateA and dateZ keys of parm.
        /// </summary>
        public TelteVel.PBCom.IPBDictionary GetRpMstpay(TelteVel.PBCom.IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            TelteVel.PBCom.PBDictionary ds = new TelteVel.PBCom.PBDictionary();
            try
            {
                // Value is read from each getdatetime result. If that result holds no value,
                // reading Value throws and the catch reports it in arg_msg, so no request is sent.
                GetRpMstpayRequest req = new GetRpMstpayRequest()
                {
                    token = parm.getstring("token"),
                    dateA = parm.getdatetime("dateA").Value,
                    dateZ = parm.getdatetime("dateZ").Value,
                };
                var ret = _client.DoExcute<GetRpMstpayResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                    return ds;
                }
                ds.setobject("list", PBArrFromList(ret.list));
            }
            catch (Exception ex)
            {
                Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return ds;
        }

        /// <summary>
        /// Combines paging (pageSize, pageNum), a date range read through Value as in GetRpMstpay,
        /// and likeStr, all taken from parm.
        /// </summary>
        public TelteVel.PBCom.IPBDictionary GetErpSptPriceChange(TelteVel.PBCom.IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            TelteVel.PBCom.PBDictionary ds = new TelteVel.PBCom.PBDictionary();
            try
            {
                GetErpSptPriceChangeRequest req = new GetErpSptPriceChangeRequest()
                {
                    token = parm.getstring("token"),
                    pageSize = parm.getint("pageSize"),
                    pageNum = parm.getint("pageNum"),
                    dateA = parm.getdatetime("dateA").Value,
                    dateZ = parm.getdatetime("dateZ").Value,
                    likeStr = parm.getstring("likeStr"),

                };
                var ret = _client.DoExcute<GetErpSptPriceChangeResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                    return ds;
                }
                // Only the reply's list is returned, under "list". Any paging totals in the reply
                // are not copied here, unlike GetQuote.
                ds.setobject("list", PBArrFromList(ret.list));
            }
            catch (Exception ex)
            {
                Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return ds;
        }

        /// <summary>
        /// Reads token and sn from parm. On success it returns the reply's list under "list".
        /// </summary>
        public TelteVel.PBCom.IPBDictionary GetErpSptPriceChangeMx(TelteVel.PBCom.IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            TelteVel.PBCom.PBDictionary ds = new TelteVel.PBCom.PBDictionary();
            try
            {
                GetErpSptPriceChangeMxRequest req = new GetErpSptPriceChangeMxRequest()
                {
                    token = parm.getstring("token"),
                    sn = parm.getstring("sn"),
                };
                var ret = _client.DoExcute<GetErpSptPriceChangeMxResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                    return ds;
                }
                ds.setobject("list", PBArrFromList(ret.list));
            }
            catch (Exception ex)
            {
                Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return ds;
        }

        /// <summary>
        /// The request fields are read from parm the same way as in GetErpSptPriceChange. A missing
        /// date throws when Value is read and is reported through arg_msg.
        /// </summary>
        public TelteVel.PBCom.IPBDictionary GetQuote(TelteVel.PBCom.IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            TelteVel.PBCom.PBDictionary ds = new TelteVel.PBCom.PBDictionary();
            try
            {
                GetQuoteRequest req = new GetQuoteRequest()
                {
                    token = parm.getstring("token"),
                    pageSize = parm.getint("pageSize"),
                    pageNum = parm.getint("pageNum"),
                    dateA = parm.getdatetime("dateA").Value,
                    dateZ = parm.getdatetime("dateZ").Value,
                    likeStr = parm.getstring("likeStr"),

                };
                var ret = _client.DoExcute<GetQuoteResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                    return ds;
                }
                ds.setobject("list", PBArrFromList(ret.list));
                // totalPages is set after list. A caller paging through quotes can read both from
                // the same dictionary, and both are absent when ErrMsg is set.
                ds.setint("totalPages", ret.totalPages);
            }
            catch (Exception ex)
            {
                Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return ds;
        }

        /// <summary>
        /// quoteid is read as an integer from parm. The reply's list is returned under "list".
        /// </summary>
        public TelteVel.PBCom.IPBDictionary GetQuoteMx(TelteVel.PBCom.IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            TelteVel.PBCom.PBDictionary ds = new TelteVel.PBCom.PBDictionary();
            try
            {
                GetQuoteMxRequest req = new GetQuoteMxRequest()
                {
                    token = parm.getstring("token"),
                    quoteid = parm.getint("quoteid"),
                };
                var ret = _client.DoExcute<GetQuoteMxResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                    return ds;
                }
                ds.setobject("list", PBArrFromList(ret.list));
            }
            catch (Exception ex)
            {
                Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return ds;
        }
        public void AddQuote(TelteVel.PBCom.IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;

            try
            {
                // main is converted to one FxQuote and mx to a list of FxQuoteMx within the same
                // initializer. If either conversion fails, nothing is sent and arg_msg holds the
                // exception text.
                AddQuoteRequest req = new AddQuoteRequest()
                {
                    token = parm.getstring("token"),
                    main = ljparser.JsonParse<FxQuote>(parm.getpbdictionary("main")),
                    mx = ljparser.JsonParse<List<FxQuoteMx>>(parm.getpbarray("mx")),
                };
                var ret = _client.DoExcute<AddQuoteResponse>(req);
                if (!string.IsNullOrEmpty(ret.ErrMsg))
                {
                    arg_msg = ret.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
        }
        #endregion
    }
}
