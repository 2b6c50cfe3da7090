/*
 * Two list-item variants that differ only in the binding for their second line: one shows Info
 * passed through InfoValueConverter, the other shows Summary unchanged.
 */
using System;
using Xamarin.Forms;
using BraroTec.Helper;
using LanraVia.Db;

namespace BraroTec.Db
{
    class RecordListviewItemInfo : RecordListviewItem
    {
        public override Binding BindingSecondLine()
        {
            var _bindingSecondLine = new Binding() { Path = "Info", Converter = new InfoValueConverter() };
            return _bindingSecondLine;
        }
    }

    class RecordListviewItemSum : RecordListviewItem
    {
        public override Binding BindingSecondLine()
        {
            var _bindingSecondLine = new Binding() { Path = "Summary" };
            return _bindingSecondLine;
        }
    }
}
