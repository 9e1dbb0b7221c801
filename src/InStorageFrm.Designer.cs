using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;
namespace CalmeVik.BRIMETEC.Windows.EnterStorage
{
    partial class InStorageFrm
    {
        #region Windows 窗体设计器生成的代码


        /// <summary>
        /// 列排序
        /// </summary>
        private void GridColumnOrder()
        {
            this.dgveInStorage.Columns["Type"].DisplayIndex = 0;
            this.dgveInStorage.Columns["Name"].DisplayIndex = 1;
            this.dgveInStorage.Columns["Unit"].DisplayIndex = 2;
            this.dgveInStorage.Columns["Count"].DisplayIndex = 3;
            this.dgveInStorage.Columns["Price"].DisplayIndex = 4;
            this.dgveInStorage.Columns["InSum"].DisplayIndex = 5;
            this.dgveInStorage.Columns["ProductionFactory"].DisplayIndex = 6;
            this.dgveInStorage.Columns["LicenseTitle"].DisplayIndex = 7;
            this.dgveInStorage.Columns["Standards"].DisplayIndex = 8;
            this.dgveInStorage.Columns["DrugForm"].DisplayIndex = 9;
            this.dgveInStorage.Columns["BatchNumber"].DisplayIndex = 10;
            this.dgveInStorage.Columns["ProductionDate"].DisplayIndex = 11;
            this.dgveInStorage.Columns["EffectiveDate"].DisplayIndex = 12;
            this.dgveInStorage.Columns["SupplyFactory"].DisplayIndex = 13;
            this.dgveInStorage.Columns["InDate"].DisplayIndex = 14;
            this.dgveInStorage.Columns["BarCode"].DisplayIndex = 15;
            this.dgveInStorage.Columns["TypeCode"].DisplayIndex = 16;
            this.dgveInStorage.Columns["UnitCode"].DisplayIndex = 17;
            this.dgveInStorage.Columns["ProductionFactoryCode"].DisplayIndex = 18;
            this.dgveInStorage.Columns["SupplyFactoryCode"].DisplayIndex = 19;
            this.dgveInStorage.Columns["ChsCode"].DisplayIndex = 20;
            this.dgveInStorage.Columns["Worker"].DisplayIndex = 21;
            this.dgveInStorage.Columns["InStorageDate"].DisplayIndex = 22;

            this.dgveInStorage.Columns["InSum"].Width = 70;
            this.dgveInStorage.Columns["Type"].Width = 70;
            this.dgveInStorage.Columns["Name"].Width = 100;
            this.dgveInStorage.Columns["Unit"].Width = 40;
            this.dgveInStorage.Columns["Count"].Width = 60;
            this.dgveInStorage.Columns["Price"].Width = 60;
            this.dgveInStorage.Columns["ProductionFactory"].Width = 100;
            this.dgveInStorage.Columns["LicenseTitle"].Width = 60;
            this.dgveInStorage.Columns["Standards"].Width = 60;
            this.dgveInStorage.Columns["SupplyFactory"].Width = 100;
            this.dgveInStorage.Columns["InDate"].Width = 70;
            this.dgveInStorage.Columns["Worker"].Width = 50;
            this.dgveInStorage.Columns["DrugForm"].Width = 55;
            this.dgveInStorage.Columns["BatchNumber"].Width = 70;
            this.dgveInStorage.Columns["ProductionDate"].Width = 70;
            this.dgveInStorage.Columns["EffectiveDate"].Width = 70;
            this.dgveInStorage.Columns["Add"].Width = 40;
            this.dgveInStorage.Columns["Edit"].Width = 40;
            this.dgveInStorage.Columns["Delete"].Width = 40;
            this.dgveInStorage.RowHeadersWidth = 25;

            this.dgveInStorage.Columns["InStorageID"].Visible = false;
            this.dgveInStorage.Columns["TypeCode"].Visible = false;
            this.dgveInStorage.Columns["UnitCode"].Visible = false;
            this.dgveInStorage.Columns["ProductionFactoryCode"].Visible = false;
            this.dgveInStorage.Columns["SupplyFactoryCode"].Visible = false;
            this.dgveInStorage.Columns["ChsCode"].Visible = false;
            this.dgveInStorage.Columns["DrugFormCode"].Visible = false;
            this.dgveInStorage.Columns["InStorageDate"].Visible = false;
            this.dgveInStorage.Columns["SupplyFactory"].Visible = false;
            


        }

        private void InitMdcGrid()
        {
            this.dgveInStorage.Columns.Clear();
            this.dgveInStorage.AutoGenerateColumns = false;

            DataGridViewTextBoxColumn typeXCol = new DataGridViewTextBoxColumn();
            typeXCol.HeaderText = "分类";
            typeXCol.DataPropertyName = "Type";
            typeXCol.Name = "Type";
            typeXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(typeXCol);

            DataGridViewTextBoxColumn nameXCol = new DataGridViewTextBoxColumn();
            nameXCol.HeaderText = "名称";
            nameXCol.DataPropertyName = "Name";
            nameXCol.Name = "Name";
            nameXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(nameXCol);

            DataGridViewTextBoxColumn unitXCol = new DataGridViewTextBoxColumn();
            unitXCol.HeaderText = "单位";
            unitXCol.DataPropertyName = "Unit";
            unitXCol.Name = "Unit";
            unitXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(unitXCol);

            NumEditDataGridViewColumn countXCol = new NumEditDataGridViewColumn();
            countXCol.HeaderText = "采购数量";
            countXCol.DataPropertyName = "Count";
            countXCol.Name = "Count";
            countXCol.DecimalLength = 0;
            countXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(countXCol);

            NumEditDataGridViewColumn priceXCol = new NumEditDataGridViewColumn();
            priceXCol.HeaderText = "进价";
            priceXCol.DataPropertyName = "Price";
            priceXCol.Name = "Price";
            priceXCol.DecimalLength = 2;
            priceXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(priceXCol);

            NumEditDataGridViewColumn inSumXCol = new NumEditDataGridViewColumn();
            inSumXCol.HeaderText = "金额";
            inSumXCol.DataPropertyName = "InSum";
            inSumXCol.Name = "InSum";
            inSumXCol.DecimalLength = 2;
            inSumXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(inSumXCol);

            DataGridViewTextBoxColumn productionFactoryXCol = new DataGridViewTextBoxColumn();
            productionFactoryXCol.HeaderText = "生产厂商";
            productionFactoryXCol.DataPropertyName = "ProductionFactory";
            productionFactoryXCol.Name = "ProductionFactory";
            productionFactoryXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(productionFactoryXCol);

            DataGridViewTextBoxColumn licenseTitleXCol = new DataGridViewTextBoxColumn();
            licenseTitleXCol.HeaderText = "批准文号";
            licenseTitleXCol.DataPropertyName = "LicenseTitle";
            licenseTitleXCol.Name = "LicenseTitle";
            licenseTitleXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(licenseTitleXCol);

            DataGridViewTextBoxColumn standardsXCol = new DataGridViewTextBoxColumn();
            standardsXCol.HeaderText = "规格";
            standardsXCol.DataPropertyName = "Standards";
            standardsXCol.Name = "Standards";
            standardsXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(standardsXCol);

            DataGridViewTextBoxColumn batchNumberXCol = new DataGridViewTextBoxColumn();
            batchNumberXCol.HeaderText = "产品批号";
            batchNumberXCol.DataPropertyName = "BatchNumber";
            batchNumberXCol.Name = "BatchNumber";
            batchNumberXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(batchNumberXCol);

            CalendarColumn productionDateCal = new CalendarColumn();
            productionDateCal.HeaderText = "生产日期";
            productionDateCal.DataPropertyName = "ProductionDate";
            productionDateCal.Name = "ProductionDate";
            productionDateCal.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(productionDateCal);

            CalendarColumn inStorageDateCal = new CalendarColumn();
            inStorageDateCal.HeaderText = "入库日期";
            inStorageDateCal.DataPropertyName = "InStorageDate";
            inStorageDateCal.Name = "InStorageDate";
            inStorageDateCal.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(inStorageDateCal);

            CalendarColumn effectiveDateCal = new CalendarColumn();
            effectiveDateCal.HeaderText = "有效日期";
            effectiveDateCal.DataPropertyName = "EffectiveDate";
            effectiveDateCal.Name = "EffectiveDate";
            effectiveDateCal.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(effectiveDateCal);

            DataGridViewTextBoxColumn supplyFactoryXCol = new DataGridViewTextBoxColumn();
            supplyFactoryXCol.HeaderText = "供应厂商";
            supplyFactoryXCol.DataPropertyName = "SupplyFactory";
            supplyFactoryXCol.Name = "SupplyFactory";
            supplyFactoryXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(supplyFactoryXCol);

            DataGridViewTextBoxColumn drugFormXCol = new DataGridViewTextBoxColumn();
            drugFormXCol.HeaderText = "剂型";
            drugFormXCol.DataPropertyName = "DrugForm";
            drugFormXCol.Name = "DrugForm";
            drugFormXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(drugFormXCol);

            DataGridViewTextBoxColumn drugFormCodeXCol = new DataGridViewTextBoxColumn();
            drugFormCodeXCol.HeaderText = "剂型代码";
            drugFormCodeXCol.DataPropertyName = "DrugFormCode";
            drugFormCodeXCol.Name = "DrugFormCode";
            drugFormCodeXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(drugFormCodeXCol);

            CalendarColumn inDateXCol = new CalendarColumn();
            inDateXCol.HeaderText = "计划时间";
            inDateXCol.DataPropertyName = "InDate";
            inDateXCol.Name = "InDate";
            inDateXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(inDateXCol);

            DataGridViewTextBoxColumn inStorageIDXCol = new DataGridViewTextBoxColumn();
            inStorageIDXCol.HeaderText = "入库单号";
            inStorageIDXCol.DataPropertyName = "InStorageID";
            inStorageIDXCol.Name = "InStorageID";
            inStorageIDXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(inStorageIDXCol);

            DataGridViewTextBoxColumn barCodeXCol = new DataGridViewTextBoxColumn();
            barCodeXCol.HeaderText = "条形码";
            barCodeXCol.DataPropertyName = "BarCode";
            barCodeXCol.Name = "BarCode";
            barCodeXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(barCodeXCol);

            DataGridViewTextBoxColumn typeCodeXCol = new DataGridViewTextBoxColumn();
            typeCodeXCol.HeaderText = "分类代码";
            typeCodeXCol.DataPropertyName = "TypeCode";
            typeCodeXCol.Name = "TypeCode";
            typeCodeXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(typeCodeXCol);

            DataGridViewTextBoxColumn unitCodeXCol = new DataGridViewTextBoxColumn();
            unitCodeXCol.HeaderText = "单位代码";
            unitCodeXCol.DataPropertyName = "UnitCode";
            unitCodeXCol.Name = "UnitCode";
            unitCodeXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(unitCodeXCol);

            DataGridViewTextBoxColumn productionFactoryCodeXCol = new DataGridViewTextBoxColumn();
            productionFactoryCodeXCol.HeaderText = "生产厂商代码";
            productionFactoryCodeXCol.DataPropertyName = "ProductionFactoryCode";
            productionFactoryCodeXCol.Name = "ProductionFactoryCode";
            productionFactoryCodeXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(productionFactoryCodeXCol);

            DataGridViewTextBoxColumn supplyFactoryCodeXCol = new DataGridViewTextBoxColumn();
            supplyFactoryCodeXCol.HeaderText = "供应厂商代码";
            supplyFactoryCodeXCol.DataPropertyName = "SupplyFactoryCode";
            supplyFactoryCodeXCol.Name = "SupplyFactoryCode";
            supplyFactoryCodeXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(supplyFactoryCodeXCol);

            DataGridViewTextBoxColumn chsCodeXCol = new DataGridViewTextBoxColumn();
            chsCodeXCol.HeaderText = "拼音码";
            chsCodeXCol.DataPropertyName = "ChsCode";
            chsCodeXCol.Name = "ChsCode";
            chsCodeXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(chsCodeXCol);

            DataGridViewTextBoxColumn workerCodeXCol = new DataGridViewTextBoxColumn();
            workerCodeXCol.HeaderText = "采购人员";
            workerCodeXCol.DataPropertyName = "Worker";
            workerCodeXCol.Name = "Worker";
            workerCodeXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(workerCodeXCol);
           
            // addImg
            DataGridViewImageColumn addimgXCol = new DataGridViewImageColumn();
            addimgXCol.HeaderText = "添加";
            addimgXCol.Name = "Add";
            addimgXCol.Image = Properties.Resources.FORMATDO;
            addimgXCol.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dgveInStorage.Columns.Add(addimgXCol);

            // editImg
            DataGridViewImageColumn editimgXCol = new DataGridViewImageColumn();
            editimgXCol.HeaderText = "修改";
            editimgXCol.Name = "Edit";
            editimgXCol.Image = Properties.Resources.FORMATED;
            editimgXCol.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dgveInStorage.Columns.Add(editimgXCol);

            // delete
            DataGridViewImageColumn deleteImgXCol = new DataGridViewImageColumn();
            deleteImgXCol.HeaderText = "删除";
            deleteImgXCol.Name = "Delete";
            deleteImgXCol.Image = Properties.Resources.Delete1;
            deleteImgXCol.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dgveInStorage.Columns.Add(deleteImgXCol);

            GridColumnOrder();
          
        }


        private void GridChsColumnOrder()
        {
            this.dgveInChsStorage.Columns["Type"].DisplayIndex = 0;
            this.dgveInChsStorage.Columns["Type"].Width = 100;
            this.dgveInChsStorage.Columns["Name"].DisplayIndex = 1;
            this.dgveInChsStorage.Columns["Unit"].DisplayIndex = 2;
            this.dgveInChsStorage.Columns["Count"].DisplayIndex = 3;
            this.dgveInChsStorage.Columns["Price"].DisplayIndex = 4;
            this.dgveInChsStorage.Columns["InSum"].DisplayIndex = 5;
            this.dgveInChsStorage.Columns["ProductionArea"].DisplayIndex = 6;
            this.dgveInChsStorage.Columns["Standards"].DisplayIndex = 7;
            this.dgveInChsStorage.Columns["SupplyFactory"].DisplayIndex = 8;
            this.dgveInChsStorage.Columns["InDate"].DisplayIndex = 9;
            this.dgveInChsStorage.Columns["ChsMdcID"].DisplayIndex = 10;
            this.dgveInChsStorage.Columns["TypeCode"].DisplayIndex = 11;
            this.dgveInChsStorage.Columns["UnitCode"].DisplayIndex = 12;
            this.dgveInChsStorage.Columns["ProductionAreaCode"].DisplayIndex = 13;
            this.dgveInChsStorage.Columns["SupplyFactoryCode"].DisplayIndex = 14;
            this.dgveInChsStorage.Columns["ChsCode"].DisplayIndex = 15;
            this.dgveInChsStorage.Columns["Worker"].DisplayIndex = 16;

            this.dgveInChsStorage.Columns["Add"].DisplayIndex = 17;
            this.dgveInChsStorage.Columns["Edit"].DisplayIndex = 18;
            this.dgveInChsStorage.Columns["Delete"].DisplayIndex = 19;

            this.dgveInChsStorage.Columns["Type"].Width = 70;
            this.dgveInChsStorage.Columns["Name"].Width = 100;
            this.dgveInChsStorage.Columns["Unit"].Width = 40;
            this.dgveInChsStorage.Columns["Count"].Width = 60;
            this.dgveInChsStorage.Columns["Price"].Width = 60;
            this.dgveInChsStorage.Columns["ProductionArea"].Width = 100;
            this.dgveInChsStorage.Columns["Standards"].Width = 60;
            this.dgveInChsStorage.Columns["SupplyFactory"].Width = 100;
            this.dgveInChsStorage.Columns["InDate"].Width = 70;
            this.dgveInChsStorage.Columns["InSum"].Width = 70;
            this.dgveInChsStorage.Columns["Worker"].Width = 70;

            this.dgveInChsStorage.Columns["Add"].Width = 40;
            this.dgveInChsStorage.Columns["Edit"].Width = 40;
            this.dgveInChsStorage.Columns["Delete"].Width = 40;
            this.dgveInChsStorage.RowHeadersWidth = 25;


            this.dgveInChsStorage.Columns["InStorageID"].Visible = false;
            this.dgveInChsStorage.Columns["ChsMdcID"].Visible = true;
            this.dgveInChsStorage.Columns["TypeCode"].Visible = false;
            this.dgveInChsStorage.Columns["UnitCode"].Visible = false;
            this.dgveInChsStorage.Columns["ProductionAreaCode"].Visible = false;
            this.dgveInChsStorage.Columns["SupplyFactoryCode"].Visible = false;
            this.dgveInChsStorage.Columns["ChsCode"].Visible = false;
            this.dgveInChsStorage.Columns["SupplyFactory"].Visible = false;
        }

        #endregion
    }
}
