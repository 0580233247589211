/*
 * Backs the procedure dialog for one selected classifier node, CurrentNode. It turns row windows,
 * counts and searches into calls on GHLPModel, and it asks the server for an article's current
 * remain. GetGoodsRows clamps the requested window before loading. GetRemainSRV reports its result
 * through a callback, passing -1 when there is no connection. On an error it offers to run the
 * whole request again.
 */
using System;
using System.Collections.Generic;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Server;
using DraneRex.Dialogs;

namespace DraneRex.GHLP
{
    public class GHLPProcModel : PROCProcModel
    {
        #region |  Properties  |

        public GHLPModel GHLPModel { get; set; }
        /// <summary>
        /// Starts true, so the goods list is loaded on first display.
        /// </summary>
        public bool IsNeedReloadGoods { get; set; }
        /// <summary>
        /// The node whose goods are shown; while it is null, the row queries return an empty list
        /// and a count of 0.
        /// </summary>
        public ClassifTreeNode CurrentNode { get; set; }

        #endregion |  Properties  |

        public GHLPProcModel(GHLPModel model)
            : base(model, null)
        {
            GHLPModel = model;
            IsNeedReloadGoods = true;
            CurrentNode = null;
        }

        #region |  Типы товаров  |

        public int GetMaxGoodsListRowNum()
        {
           return GHLPModel.GetMaxGoodsListGHLPRow(CurrentNode);
        }

        public List<GHLPGoodRow> GetGoodsRows(int toprowNum, int maxRowNum, int maxLoadCount)
        {
            List<GHLPGoodRow> res = new List<GHLPGoodRow>();
            //установить с какой строки
            int topRow = toprowNum;
            //задать количество строк для загрузки
            int botRow = toprowNum + maxLoadCount;
            // A negative start is moved to row 0. An end past the last row is clamped to
            // maxRowNum.
            if (topRow < 0)
            {
                topRow = 0;
                botRow = maxLoadCount;
                botRow = (botRow < maxRowNum) ? botRow : maxRowNum;
            }
            else if (botRow > maxRowNum)
                botRow = maxRowNum;

            // Rows are loaded only when the window is not empty or starts at row 0. For example,
            // with 100 rows, a start of 100 gives an end of 100, so nothing is queried, but a
            // start of 95 loads rows 95 to 99.
            if ((botRow > topRow) || (topRow == 0))
            {
                res = GetGoods(topRow, maxLoadCount);
                IsReloadLog = false;
            }

            return res;
        }

        private List<GHLPGoodRow> GetGoods(int startRow, int maxLoadCount)
        {
            // The row count is queried again on every load, so it follows filter changes.
            return GHLPModel.SelectGoodsGHLPRows(CurrentNode, startRow, maxLoadCount, GetMaxGoodsListRowNum());
        }

        public int FindInGoodsListGHLP(int startRow, int maxLoadCount, string findStr, bool isfull)
        {
            // startRow is passed as the current row, so the search begins on the row after it and
            // wraps around.
            return GHLPModel.FindInGoodsList(CurrentNode, findStr, startRow, GetMaxGoodsListRowNum(), maxLoadCount, isfull);
        }

        #endregion |  Типы товаров  |

        #region |  Работа с остатком  |

        /// <summary>
        /// The handler gets the remain when the request succeeds, and -1 when no connection is
        /// available.
        /// </summary>
        public void GetRemainSRV(string article, string subarticle, EventHandler<decimal> getRemainHandler)
        {
            decimal remain = default(decimal);
            string errorMessage = "Ошибка запроса остатка";
            MainModel.TryConnectServer(true, (sndr11, isconnected) =>
            {
                if (isconnected)
                {
                    try
                    {
                        if (MainModel.IsConnected)
                        {
                            ModalWorker.Run<object, decimal>("Запрос остатка с сервера приложений", null,
                                          (sndr, ev) =>
                                          {
                                              // After a pause of 500 ms, the server business
                                              // object's GetArticleRemain is called with the
                                              // location, article and subarticle, and the first
                                              // result value is taken as the remain.
                                              ev.Sleep(500);
                                              var types = new[] { typeof(decimal) };
                                              var res = TerminalNetConnector.ExecuteBO(GHLPModel.BO, "GetArticleRemain",
                                                  types, new object[] { MainModel.UserData.LocationId, article, subarticle });
                                              if (res != null && res.Length >= 0)
                                                  ev.Result = Convert.ToDecimal(res[0]);
                                          },
                                          (sndr, ev) =>
                                          {
                                              try
                                              {
                                                // The error text adds the worker's message and any
                                                // inner message. After the report, the user may
                                                // restart the whole request, which calls the handler
                                                // only when that new attempt succeeds.
                                                if (ev.Error != null)
                                                {
                                                  if (ev.Error != null)
                                                      errorMessage += "\n\r" + ev.Error.Message;
                                                  if (ev.Error.InnerException != null)
                                                      errorMessage += "\n\r" + ev.Error.InnerException.Message;
                                                  ErrorHandler.Report(new Exception(errorMessage), (sndr2, ev2) =>
                                                      {
                                                          MessageBox.Show("Повторить чтение остатка с сервера?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr1, ev1) =>
                                                          {
                                                              if (ev1 == DialogResult.Yes)
                                                                  GetRemainSRV(article, subarticle, getRemainHandler);
                                                          });
                                                      });
                                                }
                                                else
                                                  remain = ev.Result;
                                              }
                                              catch (Exception e1)
                                              {
                                                MainModel.LastException = e1;
                                              }
                                              finally
                                              {
                                                // Notifies the caller only when the request succeeded;
                                                // on an error the retry prompt decides what follows.
                                                if (ev.Error == null)
                                                    getRemainHandler(sndr, remain);
                                              }
                                          });
                        }
                        else
                            MessageBox.Show("Отсутствует связь с сервером. Невозможно запросить остаток с сервера", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand, (sndr1, ev1) =>
                            {
                                getRemainHandler(null, -1);
                            });
                    }
                    catch (Exception e2)
                    {
                        ErrorHandler.Report(new Exception(errorMessage, e2));
                    }
                }
                else
                    getRemainHandler(null, -1);
            });
        }

        #endregion |  Работа с остатком  |
    }
}
