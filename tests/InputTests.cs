using System;
using System.Reflection;
using System.Windows.Forms;
using AlsaVo;
using Xunit;

public class InputTests
{
    [Fact]
    public void AKeyNoWidgetTakes_GoesToTheOwnerTheKeyboardContextGives()
    {
        using (Display display = new Display())
        {
            display.Type('5');
            Assert.Contains("UaLink event opcode=0x01 objectid=0 value=5 data= ownership=1 routing=0x15", display.Events);
            Assert.Contains("UaLink event opcode=0x02 objectid=0 value=5 data= ownership=1 routing=0x15", display.Events);

            // The navigator and the digit 7 (its own item) belong to PS; short presses only.
            display.Send(1121, 0, "C_keyboard_context_t", "objectid=4 ownership=1 navigator_ownership=2 eventmode=0x04 count=8 item8.key_ownership=2");
            display.Key(Keys.Up);
            display.Type('7');
            display.Type('4');
            Assert.Contains("UaLink event opcode=0x03 objectid=0 value=14 data= ownership=2 routing=0x16", display.Events);
            Assert.Contains("UaLink event opcode=0x03 objectid=0 value=7 data= ownership=2 routing=0x16", display.Events);
            Assert.Contains("UaLink event opcode=0x03 objectid=0 value=4 data= ownership=1 routing=0x15", display.Events);
            Assert.DoesNotContain("opcode=0x01 objectid=0 value=4", display.Events);
        }
    }

    [Fact]
    public void AClickOnAnAomLabel_SendsThatAomKey_AndAResetEmptiesTheKeyboard()
    {
        using (Display display = new Display())
        {
            Aom_keyboard keyboard = new Aom_keyboard();
            AomInfos infos = new AomInfos(0x40, 3);
            keyboard.aomInfos = infos;
            infos.createLabels(3);
            for (uint i = 0; i < 3; i++)
                infos.set_label_parameters(i, 0, (int)i * 20, "Key " + i, false);
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(infos.getLabels()[1], new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
            Assert.Contains("UaLink event opcode=0x0A objectid=64 value=1 data= ownership=1", display.Events);
            Assert.Equal(3, keyboard.Controls.Count);

            display.Send(1037);
            Assert.Equal(0, keyboard.Controls.Count);
        }
    }
}
