namespace HART_viewer.commands_HART
{
	/// <summary>
	/// Номера HART-команд для кнопок Command_form.
	/// </summary>
	public static class code_Command
	{
		public const int Read_unique_identifier = 0;
		public const int Read_primary_variable = 1;
		public const int Read_current_and_percent = 2;	// ток и процент диапазона
		public const int Read_dynamic_variables_and_loop_current = 3;
		public const int Start_DAC_fixation = 40;		// вход в режим фиксированного тока
		public const int End_DAC_fixation = 40;			// выход из режима фиксированного тока
		public const int Self_test = 41;
		public const int Reset_divice = 42;
	}
}
