/*
 * Serves the goods-help screen: it keeps the single downloaded job in the local SQLite database
 * and decides whether to open the settings dialog or the procedure dialog. Start reads the
 * STJobGHLP table into Jobs and opens the procedure dialog when a row exists; otherwise it hands
 * over to GHLPModelCreate and loads classifiers, with a retry prompt on failure. The query methods
 * page goods of a classifier node and all its descendants, using the same remain filter for the
 * rows, the barcodes and the row count. This keeps paging and search positions consistent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Server;
using DraneRex.Objects;
using DraneRex.Controls;
using DraneRex.Dialogs;
using DraneRex.Scanner;

namespace DraneRex.GHLP
{
    public class GHLPModel : PROCModel
    {
        #region |  Fields  |

        /// <summary>
        /// Set only while the procedure dialog is pushed, so StartProcDlg and CloseProcDlg push and
        /// pop it at most once each.
        /// </summary>
        private GHLPProcDlg _procDlg;

        #endregion |  Fields  |

        #region |  Properties  |

        public override string BO
        {
            get { return "GoodsHelpBO"; }
        }

        public override string SHORT_PROCNAME
        {
            get { return "GHLP"; }
        }

        public override string PROCNAME
        {
            get { return "Справка о товаре"; }
        }

        /// <summary>
        /// The job shown by the procedure; Start sets it to the first row of Jobs, or leaves it
        /// null so a new job is created.
        /// </summary>
        public Smt_GHLPJob ProcData { get; set; }

        /// <summary>
        /// Filled as a side effect of GetJobsDB; it is null until Start runs.
        /// </summary>
        public List<Smt_GHLPJob> Jobs { get; set; }

        #endregion |  Properties  |

        public GHLPModel(MainModel model, ContentPage parent)
            : base(model, parent)
        {
            ProcData = null;
            Jobs = null;
        }

        /// <summary>
        /// Before the first download STJobGHLP is empty, so NewJob runs; after CreateJobDB has
        /// written its row and called Start again, the procedure dialog opens.
        /// </summary>
        public void Start()
        {
            ProcStarted = true;
            GetJobsDB();
            if (Jobs != null && Jobs.Count > 0)
                ProcData = Jobs[0];
            if (ProcData != null)
                ContinueGHLP();
            else
            {
                NewJob();
            }
        }

        #region |  Методы GHLP  |

        private void LoadClassif()
        {
            MainModel.GetClassifsSRV(BO, GetClassifsOrMatrixSRV_Completed);
        }

        /// <summary>
        /// Nothing is done when the classifiers were read; otherwise a recorded exception is
        /// reported first, and then the user is asked whether to retry.
        /// </summary>
        private void GetClassifsOrMatrixSRV_Completed(object sender, EventArgs e)
        {
            if (MainModel.IsDataReaded)
                return;
            if (MainModel.LastException != null)
                IsReloadByExeption();
            else
                IsReload();
        }

        /// <summary>
        /// Classifiers are requested as the settings dialog opens, so the category tree is
        /// filled before the user picks the download options.
        /// </summary>
        private void NewJob()
        {
            GHLPModelCreate cModel = new GHLPModelCreate(this);
            cModel.CreateGHLP();
            // Over the settings dialog: the reading's window, when it closes, closes itself and not the dialog.
            LoadClassif();
        }

        public void ContinueGHLP()
        {
            StartProcDlg();
        }

        private void IsReloadByExeption()
        {
            // The retry question is shown only after the error report is dismissed.
            ErrorHandler.Report(MainModel.LastException, (sndr1, ev) =>
            {
                IsReload();
            });
        }

        private void IsReload()
        {
            // Answering Yes starts LoadClassif again, which ends in the same completion handler,
            // so the loop continues until the read succeeds or the user answers No.
            MessageBox.Show("Данные не были получены повторить?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
            {
                if (ev == DialogResult.Yes)
                    LoadClassif();
            });
        }

        #endregion |  Методы GHLP  |

        #region |  Процедура GHLP  |

        private void StartProcDlg()
        {
            // The null check keeps a repeated ContinueGHLP from pushing a second copy of the
            // dialog.
            if (_procDlg == null)
            {
                _procDlg = new GHLPProcDlg(this);
                ParentDlg.Navigation.PushModalAsync(_procDlg);
            }
        }

        public void CloseProcDlg()
        {
            if (_procDlg != null)
            {
                // Pops whatever page is on top of the parent's modal stack, which is expected to
                // be the procedure dialog.
                ParentDlg.Navigation.PopModalAsync();
                _procDlg = null;
            }
        }

        #endregion |  Процедура GHLP  |

        #region |  Действия справки о товаре  |

        /// <summary>
        /// Clears the stored last download and empties the job, producer and price-date tables,
        /// then the shared base tables and images. GetData calls it before every fresh download,
        /// but not for a reload.
        /// </summary>
        public void DeleteOldGHLPData()
        {
            UserSettings.ResetLastDownLoad();

            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute("DELETE FROM STJobGHLP;");
                conn.Execute("delete from STCardProducer");
                conn.Execute("delete from STLastPriceDate");
                MainModel.DeleteBaseBD(conn);
                MainModel.DeleteImages();
            }
        }

        public override List<Smt_Job> GetJobsDB()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                Jobs = conn.Query<Smt_GHLPJob>("SELECT * FROM STJobGHLP");
                // The rows are returned as the base job type so the overridden signature is kept,
                // while Jobs keeps the typed list.
                return Jobs.ToList<Smt_Job>();
            }
        }

        /// <summary>
        /// Gives an extra SQL condition on C.RemainStart, or an empty string when the filter is off
        /// or its code is not 1, 2 or 3.
        /// </summary>
        private string GetFilterSQLPart()
        {
            string filter = String.Empty;
            decimal? filterMin, filterMax;
            if (UserSettings.GHLP.GetIsGoodsFilterOn())
            {
                int _curFilter = UserSettings.GHLP.GetGoodsFilter(out filterMin, out filterMax);
                if (_curFilter == 1)
                    filter = " AND C.RemainStart < 0 ";
                else if (_curFilter == 2)
                    filter = " AND C.RemainStart >= 0 ";
                else if (_curFilter == 3)
                {
                    // Either bound may be missing. For example, min 5 and no max give only the ">=
                    // 5" clause, while max 10 and no min append "<= 10" to the empty string.
                    if (filterMin != null)
                        filter = SqlText.Format(" AND C.RemainStart >= {0:N} ", Convert.ToDecimal(filterMin));
                    if (filterMax != null)
                        filter += SqlText.Format(" AND C.RemainStart <= {0:N} ", Convert.ToDecimal(filterMax));
                }
            }

            return filter;
        }

        public List<GHLPGoodRow> SelectGoodsGHLPRows(ClassifTreeNode curNode, int rowNum, int maxLoadCount, int maxRowsNum)
        {
            // With no node selected there is nothing to page, so an empty list is returned.
            if (curNode == null || curNode.Node == null)
                return new List<GHLPGoodRow>();

            int top = rowNum - (maxLoadCount / 2);
            int bot = rowNum + (maxLoadCount / 2);
            if (top < 0)
            {
                bot = maxLoadCount;
                bot = (bot < maxRowsNum) ? bot : maxRowsNum;
            }
            else if (bot > maxRowsNum)
            {
                bot = maxRowsNum;
                top = (((bot - maxLoadCount) > 0) ? bot - maxLoadCount : 0);
            }

            using (var conn = new SQLiteConn(DB.DBPath))
            {    
                // CC is the selected class and CL is any class whose Tree starts with CC.Tree, so
                // goods of the node and of all its sub-classes are returned. The window is LIMIT
                // maxLoadCount OFFSET rowNum, in article and subarticle order.
                string sql = String.Format(@"SELECT C.Article, C.ShortName, C.Price, C.Country, C.Measurement, C.MasurementId, C.SubArticle, C.RemainStart AS RemainCurrent, CL.ID as IDClass, CL.Tree "+
                    "FROM STCard C, STCardClass CC, STCardClass CL "+
                    "WHERE CL.Tree LIKE CC.Tree||'%' AND C.IDClass = CL.ID AND CC.ID = {2} {3} "+
                    "ORDER BY C.Article, C.Subarticle "+
                    "LIMIT {0} OFFSET {1} "
                    , maxLoadCount, rowNum, curNode.Node.ID, GetFilterSQLPart()
                );

                var results = conn.Query<GHLPGoodRow>(sql);
                // NumRow is the absolute position in the whole list. With rowNum 40, the rows get
                // 40, 41 and so on.
                int num = rowNum;
                foreach (GHLPGoodRow gd in results)
                {
                    gd.NumRow = num;
                    num++;
                }

                // This query is not windowed: it returns barcodes for every good in the node that
                // passes the filter, and only those matching a loaded article are attached below.
                string sql2 = String.Format(@"SELECT SU.Article, SU.Barcode "+
                    "FROM STStoreUnits SU, STCard C, STCardClass CC, STCardClass CL "+
                    "WHERE CL.Tree LIKE CC.Tree||'%' AND SU.Article = C.Article AND C.IDClass = CL.ID and CC.ID = {0} {1} "+
                    "ORDER BY C.Article, C.Subarticle ",
                    curNode.Node.ID, GetFilterSQLPart()
                );
                var resBarcodes = conn.Query<GHLPBarcodeRow>(sql2);
                foreach (GHLPBarcodeRow row in resBarcodes)
                {
                    // Every loaded row with the same article gets the barcode, for example the same
                    // article with different subarticles.
                    foreach (var gd in results.Where(x => x.Article == row.Article))
                        gd.Barcodes.Add(row.Barcode);
                }
                return results;
            }
        }

        public int GetMaxGoodsListGHLPRow(ClassifTreeNode curNode)
        {
            if (curNode == null || curNode.Node == null)
                return 0;

            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // Uses the same joins and filter as SelectGoodsGHLPRows, so the count is the
                // number of pages' worth of rows that paging can reach.
                string sql = String.Format(@"SELECT Count(*) as CountRows "+
                    "FROM STCard C, STCardClass CC, STCardClass CL "+
                    "WHERE CL.Tree LIKE CC.Tree||'%' AND C.IDClass = CL.ID and CC.ID = {0} {1} ",
                    curNode.Node.ID, GetFilterSQLPart()
                );

                return conn.ExecuteScalar<int>(sql);
            }
        }

        /// <summary>
        /// Searches one window that starts at startRow and returns the absolute row of the first
        /// match, or -1. A full match compares article, name or barcode exactly, while a partial
        /// match looks for the text as a substring of each.
        /// </summary>
        public int FindInGoodsList(ClassifTreeNode curNode, int startRow, int maxRowsNum, int maxLoadCount, string findStr, bool isfull)
        {
            List<GHLPGoodRow> lst = SelectGoodsGHLPRows(curNode, startRow, maxLoadCount, maxRowsNum);
            int str = startRow;
            foreach (GHLPGoodRow gr in lst)
            {
                if (isfull)
                {
                    if (gr.Article == findStr || gr.ShortName == findStr || gr.IsContainBC(findStr, true))
                        return str;
                }
                else
                {
                    if (ServiceFunc.FindSubStrInStr(gr.Article, findStr, true))
                        return str;
                    if (ServiceFunc.FindSubStrInStr(gr.ShortName, findStr, true))
                        return str;
                    if (gr.IsContainBC(findStr, false))
                        return str;
                }

                str++;
            }

            return -1;
        }

        /// <summary>
        /// Searches forward from the row after curRowNum to the end, then wraps to row 0 and
        /// searches up to curRowNum. For example, with curRowNum 10, 100 rows and windows of 20,
        /// the starts are 11, 31, 51, 71 and 91, and then 0.
        /// </summary>
        public int FindInGoodsList(ClassifTreeNode curNode, string findStr, int curRowNum, int maxRowsNum, int maxLoadCount, bool isfull)
        {
            int startRow = curRowNum + 1;
            do
            {
                int row = FindInGoodsList(curNode, startRow, maxRowsNum, maxLoadCount, findStr, isfull);
                if (row > -1) return row;
                startRow += maxLoadCount;
            }
            while (startRow < maxRowsNum);

            startRow = 0;
            // A do-while always scans at least one window, so the wrap pass reads rows 0 onward
            // even when curRowNum is 0.
            do
            {
                int row = FindInGoodsList(curNode, startRow, maxRowsNum, maxLoadCount, findStr, isfull);
                if (row > -1) return row;
                startRow += maxLoadCount;
            }
            while (startRow < curRowNum);

            return -1;
        }

        #endregion |  Действия справки о товаре  |
    }
}
