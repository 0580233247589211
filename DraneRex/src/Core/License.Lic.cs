using System;
using System.Collections.Generic;
using DraneRex.Objects;

namespace DraneRex.Core
{
    public static partial class License
    {
        /// <summary>
        /// Данные лицензии. Лицензия подписана ключом поставщика, которого здесь нет: сохранённая лицензия
        /// не может быть подтверждена для устройства, и программа работает в демонстрационном режиме.
        /// </summary>
        public static Smt_Lic GetLicData()
        {
            return new Smt_Lic(false, true, DateTime.Today, false, Smt_Lic.DEFAULT_MAX_VERS, new List<string>(), "2.4");
        }
    }
}
