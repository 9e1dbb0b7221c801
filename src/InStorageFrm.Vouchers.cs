/*
 * Handles the voucher-level actions of the stock-in form: cancelling a voucher that has no detail
 * rows, printing its report, stepping between vouchers, finding one by voucher ID or invoice
 * number, and importing detail rows from an .xls file. Most branches choose the western or Chinese
 * medicine path, either from the selected tab or from where "X" appears in the voucher ID. Voucher
 * data is read and written through inStorageFCD, and names are turned into codes through
 * baseInfoFCD. Navigation and search pass the returned table to ShowDataPage and then set which of
 * the four paging buttons are enabled. The import converts each sheet row into a model object and
 * reports progress through Completing, which also listens to ReportTemplate.Completed until
 * Dispose detaches it.
 */
using System;
using System.Windows.Forms;
using System.Data;

using CalmeVik.CSharp.Ctrl;
using CalmeVik.BRIMETEC.Ctrl;
using CalmeVik.BRIMETEC.Common;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Windows.BaseCommon;
using CalmeVik.BRIMETEC.Windows.Report;

namespace CalmeVik.BRIMETEC.Windows.EnterStorage
{
	public partial class InStorageFrm : System.Windows.Forms.Form
	{	
        #region 取消入库单据
        /// <summary>
        /// Cancels a voucher only when it has no detail rows. The selected tab decides whether
        /// western or Chinese details are checked, and if any rows come back the user is told and
        /// nothing is deleted. Otherwise both delete calls run, then ShowTotalPages refreshes the
        /// page count. A facade exception is shown in a message box instead of propagating.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				#region 取消入库单据
				string id=txtId.Text;
				if(MessageBox.Show(string.Format("取消入库单据，将会取消该单录入的药品信息。\n确定取消[{0}]单据入库吗？",id),"提示",MessageBoxButtons.OKCancel,MessageBoxIcon.Question)==DialogResult.OK)
				{
					DataTable table=null;
					// The tab is matched by its Name string, so renaming tabMdcPage would send
					// every cancel down the Chinese medicine branch.
					if(tbcMedicine.SelectedTab.Name=="tabMdcPage")
					{
						table=inStorageFCD.GetInStorageByID(id);
						if(table.Rows.Count>0)
						{
							MessageBox.Show("该单已有药品入库，无法取消单据！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
							return;
						}
					
						inStorageFCD.DeleteMdcInVouchers(id);//删除单头
						inStorageFCD.DeleteInStorage(id);//删除单身
					}
					else 
					{
						table=inStorageFCD.GetInChsStorageByID(id);
						if(table.Rows.Count>0)
						{
							MessageBox.Show("该单已有中药入库，无法取消单据！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
							return;
						}
					
						inStorageFCD.DeleteMdcChsInVouchers(id);//删除单头
						inStorageFCD.DeleteInChsStorage(id);//删除单身
					}
				
					ShowTotalPages();
				}
				#endregion
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		#endregion

		#region 报表信息
		/// <summary>
		/// Copies the header fields shown on the form into a MdcInVouchersView, including the
		/// IsInStoraged flag, and hands it to the A4 report for the matching medicine kind.
		/// </summary>
		private void btnReport_Click(object sender, System.EventArgs e)
		{
			try
			{
				#region 报表信息
				CalmeVik.BRIMETEC.Model.MdcInVouchersView view=new MdcInVouchersView();
				view.ID=txtId.Text;
				view.VoucherNo=txtNo.Text;
				view.InWorker=txtUser.Text;
				view.Memo=txtMemo.Text;
				view.VoucherDate=dtpVoucherDate.Value;
				view.IsIn=IsInStoraged;

				view.InStorageType=cboInStorageType.Text;
				view.SupplyFactory=cboSupplyFactory.Text;
				
				// IndexOf("X")>0 is true only when X appears after the first character. For
				// example, an ID with X at index 3 prints the western report, while an ID that
				// starts with X or has no X prints the Chinese one.
				if(view.ID.IndexOf("X")>0)//入库单为西药入库单
					ReportTemplate.InStorageReport(BRIMETEC_PaperSize.A4,view);
				else
					ReportTemplate.InChsStorageReport(BRIMETEC_PaperSize.A4,view);
				#endregion
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		#endregion

		#region 第一页
		/// <summary>
		/// Loads the first voucher relative to the current ID. Previous and First are disabled
		/// whether or not a row came back, while Last and Next are enabled only when one did.
		/// </summary>
		private void btnFirst_Click(object sender, System.EventArgs e)
		{
			DataTable dt=inStorageFCD.First(txtId.Text);
			if(dt.Rows.Count>0)
			{
				ShowDataPage(dt);
				btnLast.Enabled=true;
				btnNext.Enabled=true;
			}

			btnPrevious.Enabled=false;
			btnFirst.Enabled=false;
		}
		#endregion

		#region 前一页
		/// <summary>
		/// An empty result means there is no earlier voucher, so only the backward buttons are
		/// disabled and the page keeps showing the current voucher.
		/// </summary>
		private void btnPrevious_Click(object sender, System.EventArgs e)
		{
			DataTable dt=inStorageFCD.Previous(txtId.Text);
			if(dt.Rows.Count>0)
			{
				ShowDataPage(dt);
				btnLast.Enabled=true;
				btnNext.Enabled=true;
			}
			else
			{
				btnPrevious.Enabled=false;
				btnFirst.Enabled=false;
			}
		}
		#endregion

		#region 后一页
		/// <summary>
		/// Mirror of btnPrevious_Click: an empty result disables only the forward buttons and
		/// leaves the page unchanged.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			DataTable dt=inStorageFCD.Next(txtId.Text);
			if(dt.Rows.Count>0)
			{
				ShowDataPage(dt);
				btnPrevious.Enabled=true;
				btnFirst.Enabled=true;
			}
			else
			{
				btnLast.Enabled=false;
				btnNext.Enabled=false;
			}
		}
		#endregion

		#region 最后一页
		private void btnLast_Click(object sender, System.EventArgs e)
		{
			// With no voucher ID loaded the facade is not called, and the forward buttons are
			// simply turned off.
			if(txtId.Text.Equals(""))
			{
				btnLast.Enabled=false;
				btnNext.Enabled=false;
				return;
			}

			DataTable dt=inStorageFCD.Last(txtId.Text);
			if(dt.Rows.Count>0)
			{
				ShowDataPage(dt);
				btnPrevious.Enabled=true;
				btnFirst.Enabled=true;
			}

			// After jumping to the end nothing lies ahead, so the forward buttons are disabled
			// even when the lookup returned no rows.
			btnLast.Enabled=false;
			btnNext.Enabled=false;
		}
		#endregion

        #region 查找入库单
        /// <summary>
        /// A voucher-ID lookup ignores the selected tab, while an invoice-number lookup uses the
        /// tab to pick the western or Chinese query. titleText switches to match, so the not-found
        /// message names the kind of number that was searched.
        /// </summary>
        private void btnInStorageFind_Click(object sender, System.EventArgs e)
		{
			try
			{
				#region 查找入库单
				string titleText="入库单号";
				CalmeVik.BRIMETEC.Windows.BaseCommon.InputBox ib=new InputBox("查找","请输入需查找的单号：","");
				if(ib.ShowDialog()==DialogResult.OK)
				{
					DataTable dt=null;
					if(ib.IsInStorageID)
						dt=inStorageFCD.GetMdcInVouchers(ib.Value);
					else
					{
						if(tbcMedicine.SelectedTab.Name=="tabMdcPage")
							dt=inStorageFCD.GetMdcInVouchersByNo(ib.Value);
						else
							dt=inStorageFCD.GetMdcChsInVouchersByNo(ib.Value);

						titleText="发票单号";
					}
				
					if(dt.Rows.Count>0)
					{
						// Only a voucher-ID hit switches tabs, using the same X-position rule as
						// the report, and this happens before ShowDataPage fills the page.
						if(ib.IsInStorageID)
						{
							if(ib.Value.IndexOf("X")>0)
								tbcMedicine.SelectedTab=tabMdcPage;
							else
								tbcMedicine.SelectedTab=tabChsMdcPage;
						}

						ShowDataPage(dt);
						// A found voucher can sit anywhere in the sequence, so all four paging
						// buttons are re-enabled. The next click then finds out whether a
						// neighbour exists.
						btnPrevious.Enabled=true;
						btnFirst.Enabled=true;
						btnLast.Enabled=true;
						btnNext.Enabled=true;
					}
					else
						MessageBox.Show(String.Format("未找到[{0}]{1}！",ib.Value,titleText),"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
				#endregion
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		#endregion

        #region 导入Excel
        private void btnInExcel_Click(object sender, System.EventArgs e)
		{
			try
			{
				#region 记录
				OpenFileDialog openFileDialog=new OpenFileDialog();	
				openFileDialog.Title="导入";
				openFileDialog.Filter="入库文件(*.xls)|*.xls|所有文件(*.*)|*.*";  
				openFileDialog.RestoreDirectory=true;
				if(openFileDialog.ShowDialog()==DialogResult.OK)
				{
					// Processes pending window messages, such as repainting the area the dialog
					// covered, before the loop keeps the UI thread busy.
					Application.DoEvents();
					this.Cursor=Cursors.WaitCursor;

					if(tbcMedicine.SelectedTab==tabMdcPage)
					{
						if(dgveInStorage.Excel_Open(openFileDialog.FileName,1))
						{
							int rowsCount=dgveInStorage.Excel_GetRowCount();
							// The loop reads sheet rows 2 to rowsCount: i runs from 1 to
							// rowsCount-1 and reads row i+1. Progress uses integer math, so with
							// rowsCount 5 it reports 20, 40, 60 and 80, and Completing(100) after
							// the branch finishes the bar.
							for(int i=1;i<rowsCount;i++)
							{
								Completing(i*100/rowsCount);
								
								InStorage inStorage=ToExcelInStorage(i+1);
								// Every imported row is stamped with the voucher ID in txtId,
								// because the converter reads no voucher column.
								inStorage.InStorageID=txtId.Text;

								// The net effect of the two checks is that a row is inserted only
								// when IsInStorageExistName finds no match for its barcode, name
								// and voucher. A row that already exists is skipped without any
								// message.
								if(!inStorage.BarCode.Equals("")
									&& inStorageFCD.IsInStorageExistName(inStorage.BarCode,inStorage.Name,inStorage.InStorageID))
								{}
								else
								{
									if(!inStorageFCD.IsInStorageExistName(inStorage.BarCode,inStorage.Name,inStorage.InStorageID))
										inStorageFCD.InsertInStorage(inStorage);
								}
							}
							dgveInStorage.Excel_Close();
							// Re-runs the tree's AfterSelect handler directly with null sender and
							// event args, so that handler must tolerate nulls.
							tvwMedicine_AfterSelect(null,null);
						}
						else
						{
							dgveInStorage.Excel_Close();
							MessageBox.Show("打开文件失败！","错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
						}
					}
					else
					{
						if(dgveInChsStorage.Excel_Open(openFileDialog.FileName,1))
						{
							int rowsCount=dgveInChsStorage.Excel_GetRowCount();
							for(int i=1;i<rowsCount;i++)
							{
								Completing(i*100/rowsCount);
								
								InChsStorage inChsStorage=ToExcelInChsStorage(i+1);
								inChsStorage.InStorageID=txtId.Text;

								if(!inChsStorage.ChsMdcID.Equals("")
									&& inStorageFCD.IsInChsStorageExistName(inChsStorage.ChsMdcID,inChsStorage.Name,inChsStorage.InStorageID))
								{}
								else
								{
									if(!inStorageFCD.IsInChsStorageExistName(inChsStorage.ChsMdcID,inChsStorage.Name,inChsStorage.InStorageID))
										inStorageFCD.InsertInChsStorage(inChsStorage);
								}
							}

							dgveInChsStorage.Excel_Close();
							tvwChsMedicine_AfterSelect(null,null);
						}
						else
						{
							dgveInChsStorage.Excel_Close();
							MessageBox.Show("打开文件失败！","错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
						}
					}

					this.Cursor=Cursors.Default;
					Completing(100);
				}
				#endregion
			}
			catch(Exception ex)
			{
				// Any failure ends up here, including the converter's replacement messages. The
				// cursor and progress are reset, and both grids' Excel handles are closed because
				// nothing records which one was opened. Rows already passed to the insert call
				// before the failing row are not rolled back here.
				this.Cursor=Cursors.Default;
				Completing(100);
				dgveInStorage.Excel_Close();
				dgveInChsStorage.Excel_Close();
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		#endregion

        #region 获取入库Excel数据
        /// <summary>
        /// Builds one InStorage from a sheet row, finding each column through the HeaderText of the
        /// matching grid column, so the sheet headers must match the grid headers. Text cells are
        /// trimmed. Count and Price go through int.Parse and float.Parse, so a blank or non-numeric
        /// cell throws.
        /// </summary>
        private InStorage ToExcelInStorage(int rowIndex)
		{
			try
			{
				#region 获取Excel数据
				InStorage inStorage=new InStorage();
				inStorage.BarCode=dgveInStorage.Excel_GetCellValue(rowIndex,
					dgveInStorage.Excel_GetColIndex(dgveInStorage.Columns["BarCode"].HeaderText)).Trim();
				
				inStorage.BatchNumber=dgveInStorage.Excel_GetCellValue(rowIndex,
					dgveInStorage.Excel_GetColIndex(dgveInStorage.Columns["BatchNumber"].HeaderText)).Trim();
					
				inStorage.Count=int.Parse(dgveInStorage.Excel_GetCellValue(rowIndex,
					dgveInStorage.Excel_GetColIndex(dgveInStorage.Columns["Count"].HeaderText)).Trim());

				inStorage.Worker=dgveInStorage.Excel_GetCellValue(rowIndex,
					dgveInStorage.Excel_GetColIndex(dgveInStorage.Columns["Worker"].HeaderText)).Trim();
				
				inStorage.LicenseTitle=dgveInStorage.Excel_GetCellValue(rowIndex,
					dgveInStorage.Excel_GetColIndex(dgveInStorage.Columns["LicenseTitle"].HeaderText)).Trim();
		
				inStorage.Name=dgveInStorage.Excel_GetCellValue(rowIndex,
					dgveInStorage.Excel_GetColIndex(dgveInStorage.Columns["Name"].HeaderText)).Trim();
				inStorage.ChsCode=Tool.ToChsCode(inStorage.Name);
			
				inStorage.Price=float.Parse(dgveInStorage.Excel_GetCellValue(rowIndex,
					dgveInStorage.Excel_GetColIndex(dgveInStorage.Columns["Price"].HeaderText)).Trim());

				inStorage.Standards=dgveInStorage.Excel_GetCellValue(rowIndex,
					dgveInStorage.Excel_GetColIndex(dgveInStorage.Columns["Standards"].HeaderText)).Trim();

				#region 生产日期
				string productionDate=dgveInStorage.Excel_GetCellValue(rowIndex,dgveInStorage.Excel_GetColIndex(dgveInStorage.Columns["ProductionDate"].HeaderText)).Trim();
				// A blank date falls back to DEFAULT_DATE. A non-blank date that fails to parse
				// throws.
				if(productionDate!="")
					inStorage.ProductionDate=DateTime.Parse(productionDate);
				else
					inStorage.ProductionDate=DateTime.Parse(DEFAULT_DATE);
				#endregion

				#region 有效日期
				string effectiveDate=dgveInStorage.Excel_GetCellValue(rowIndex,dgveInStorage.Excel_GetColIndex(dgveInStorage.Columns["EffectiveDate"].HeaderText)).Trim();
				// Effective and in-dates follow the same blank-falls-back rule as the production
				// date.
				if(effectiveDate!="")
					inStorage.EffectiveDate=DateTime.Parse(effectiveDate);
				else
					inStorage.EffectiveDate=DateTime.Parse(DEFAULT_DATE);
				#endregion

				#region 入库日期
				string inDate		=dgveInStorage.Excel_GetCellValue(rowIndex,dgveInStorage.Excel_GetColIndex(dgveInStorage.Columns["InDate"].HeaderText)).Trim();
				if(inDate!="")
					inStorage.InDate=DateTime.Parse(inDate);
				else
					inStorage.InDate=DateTime.Parse(DEFAULT_DATE);
				#endregion

				#region 获取单位
				string unit=dgveInStorage.Excel_GetCellValue(rowIndex,dgveInStorage.Excel_GetColIndex(dgveInStorage.Columns["Unit"].HeaderText)).Trim();
				
				// Unit, drug form, production factory and supply factory names become codes
				// through GetDictionaryCode, with the 'X' kind and a per-field category key.
				inStorage.UnitCode=baseInfoFCD.GetDictionaryCode('X',"DW",unit);
				#endregion
				
				#region 获取剂型
				string drugForm=dgveInStorage.Excel_GetCellValue(rowIndex,dgveInStorage.Excel_GetColIndex(dgveInStorage.Columns["DrugForm"].HeaderText)).Trim();
					
				inStorage.DrugFormCode=baseInfoFCD.GetDictionaryCode('X',"JX",drugForm);
				#endregion

				#region 获取生产厂家
				string productionFactory=dgveInStorage.Excel_GetCellValue(rowIndex,dgveInStorage.Excel_GetColIndex(dgveInStorage.Columns["ProductionFactory"].HeaderText)).Trim();
					
				inStorage.ProductionFactoryCode=baseInfoFCD.GetDictionaryCode('X',"SC",productionFactory);
				#endregion

				#region 获取供应商
				string supplyFactory=dgveInStorage.Excel_GetCellValue(rowIndex,dgveInStorage.Excel_GetColIndex(dgveInStorage.Columns["SupplyFactory"].HeaderText)).Trim();
					
				inStorage.SupplyFactoryCode=baseInfoFCD.GetDictionaryCode('X',"GY",supplyFactory);
				#endregion

				#region 获取类型
				string type=dgveInStorage.Excel_GetCellValue(rowIndex,dgveInStorage.Excel_GetColIndex(dgveInStorage.Columns["Type"].HeaderText)).Trim();

				// A blank type cell gets the fixed code 000000 without a dictionary lookup.
				if(type.Equals(""))		//替换空类型
				{
					inStorage.TypeCode="000000";
				}
				else
				{
					inStorage.TypeCode=baseInfoFCD.GetDictionaryCode('X',"FL",type);
				}
				#endregion

				return inStorage;
				#endregion
			}
			catch
			{
				// Any failure is replaced by a generic message and the original exception text is
				// dropped. Rows below 10 (sheet rows 2 to 9) report the file as invalid, and later
				// rows report the import as cancelled.
				if(rowIndex<10)
					throw new Exception("该入库文件无效，导入失败！");
				else
					throw new Exception("入库文件导入操作已经取消！");
			}
		}
		#endregion

        #region 获取中药入库Excel数据
        /// <summary>
        /// Chinese medicine counterpart of ToExcelInStorage, with the same header-text lookup,
        /// parsing and failure messages. It reads ChsMdcID and the production area, keeps only the
        /// in-date, and looks codes up under 'Z' instead of 'X'.
        /// </summary>
        private InChsStorage ToExcelInChsStorage(int rowIndex)
		{
			#region 获取Excel数据
			try
			{
				InChsStorage inChsStorage		=new InChsStorage();

				inChsStorage.ChsMdcID			=dgveInChsStorage.Excel_GetCellValue(rowIndex,
					dgveInChsStorage.Excel_GetColIndex(dgveInChsStorage.Columns["ChsMdcID"].HeaderText)).Trim();

				inChsStorage.Count				=int.Parse(dgveInChsStorage.Excel_GetCellValue(rowIndex,
					dgveInChsStorage.Excel_GetColIndex(dgveInChsStorage.Columns["Count"].HeaderText)).Trim());

				inChsStorage.Worker				=dgveInChsStorage.Excel_GetCellValue(rowIndex,
					dgveInChsStorage.Excel_GetColIndex(dgveInChsStorage.Columns["Worker"].HeaderText)).Trim();

				inChsStorage.Name				=dgveInChsStorage.Excel_GetCellValue(rowIndex,
					dgveInChsStorage.Excel_GetColIndex(dgveInChsStorage.Columns["Name"].HeaderText)).Trim();

				inChsStorage.Price				=float.Parse(dgveInChsStorage.Excel_GetCellValue(rowIndex,
					dgveInChsStorage.Excel_GetColIndex(dgveInChsStorage.Columns["Price"].HeaderText)).Trim());

				inChsStorage.Standards			=dgveInChsStorage.Excel_GetCellValue(rowIndex,
					dgveInChsStorage.Excel_GetColIndex(dgveInChsStorage.Columns["Standards"].HeaderText)).Trim();
				inChsStorage.ChsCode			=Tool.ToChsCode(inChsStorage.Name);

				#region 入库日期
				string inDate		=dgveInChsStorage.Excel_GetCellValue(rowIndex,dgveInChsStorage.Excel_GetColIndex(dgveInChsStorage.Columns["InDate"].HeaderText)).Trim();
				if(inDate!="")
					inChsStorage.InDate=DateTime.Parse(inDate);
				else
					inChsStorage.InDate=DateTime.Parse(DEFAULT_DATE);
				#endregion

				#region 获取单位
				string unit=dgveInChsStorage.Excel_GetCellValue(rowIndex,dgveInChsStorage.Excel_GetColIndex(dgveInChsStorage.Columns["Unit"].HeaderText)).Trim();
				
				inChsStorage.UnitCode=baseInfoFCD.GetDictionaryCode('Z',"DW",unit);
				#endregion

				#region 获取产地
				string production=dgveInChsStorage.Excel_GetCellValue(rowIndex,dgveInChsStorage.Excel_GetColIndex(dgveInChsStorage.Columns["ProductionArea"].HeaderText)).Trim();
					
				inChsStorage.ProductionAreaCode=baseInfoFCD.GetDictionaryCode('Z',"CD",production);
				#endregion

				#region 获取供应商
				string factory=dgveInChsStorage.Excel_GetCellValue(rowIndex,dgveInChsStorage.Excel_GetColIndex(dgveInChsStorage.Columns["SupplyFactory"].HeaderText)).Trim();
					
				inChsStorage.SupplyFactoryCode=baseInfoFCD.GetDictionaryCode('Z',"GY",factory);
				#endregion

				#region 获取类型
				string type=dgveInChsStorage.Excel_GetCellValue(rowIndex,dgveInChsStorage.Excel_GetColIndex(dgveInChsStorage.Columns["Type"].HeaderText)).Trim();

				if(type.Equals(""))		//替换空类型
				{
					inChsStorage.TypeCode="000000";
				}
				else
				{
					inChsStorage.TypeCode=baseInfoFCD.GetDictionaryCode('Z',"FL",type);
				}
				#endregion

				return inChsStorage;
			}
			catch
			{
				if(rowIndex<10)
					throw new Exception("该入库文件无效，导入失败！");
				else
					throw new Exception("入库文件导入操作已经取消！");
			}
			#endregion
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Besides disposing designer components, it detaches Completing from the static
		/// ReportTemplate.Completed event. Without this, the event would keep a reference to the
		/// disposed form and could still call it.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				ReportTemplate.Completed-=new ReportTemplate.CompleteHandler(Completing);
			}
			base.Dispose( disposing );
		}
		#endregion
	}
}
