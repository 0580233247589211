namespace DraneRex.Objects
{
    /// <summary>
    /// Файл, передаваемый частями между сервером и терминалом: имя, длина, контрольная сумма, позиция и размер части
    /// </summary>
    public class SmtFileLoadData
    {
        public SmtFileLoadData(string name, long length, long checksum, long position, int portion)
        {
            Name = name;
            Length = length;
            Checksum = checksum;
            Position = position;
            Portion = portion;
        }

        public string Name { get; set; }
        public long Length { get; set; }
        public long Checksum { get; set; }
        public long Position { get; set; }
        public int Portion { get; set; }
    }
}
