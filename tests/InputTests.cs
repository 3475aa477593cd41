/*
 * Each test drives a real Display from message to UaLink output. Widgets are created with
 * structured Send calls. Input then goes in by typing, key presses, clicks or a direct mouse-down,
 * and the test checks the event lines the display prints. In those lines the decimal objectid is
 * the hex id from the create message; for example, 0x500 prints as 1280. Ownership 1 pairs with
 * routing 0x15 and ownership 2 with routing 0x16.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using AlsaVo;
using Xunit;

public class InputTests
{
    /// <summary>
    /// A key that no widget takes is routed by the keyboard context. This holds both before a
    /// context arrives and after message 1121 hands part of the keyboard to PS.
    /// </summary>
    [Fact]
    public void AKeyNoWidgetTakes_GoesToTheOwnerTheKeyboardContextGives()
    {
        using (Display display = new Display())
        {
            // With no keyboard context yet, '5' gives both an opcode 0x01 and an opcode 0x02 event
            // for object 0, owned by CS.
            display.Type('5');
            Assert.Contains("UaLink event opcode=0x01 objectid=0 value=5 data= ownership=1 routing=0x15", display.Events);
            Assert.Contains("UaLink event opcode=0x02 objectid=0 value=5 data= ownership=1 routing=0x15", display.Events);

            // The navigator and the digit 7 (its own item) belong to PS; short presses only.
            display.Send(1121, 0, "C_keyboard_context_t", "objectid=4 ownership=1 navigator_ownership=2 eventmode=0x04 count=8 item8.key_ownership=2");
            // Up is expected to report value 14, routed to PS because the context gives PS the
            // navigator.
            display.Key(Keys.Up);
            display.Type('7');
            display.Type('4');
            Assert.Contains("UaLink event opcode=0x03 objectid=0 value=14 data= ownership=2 routing=0x16", display.Events);
            Assert.Contains("UaLink event opcode=0x03 objectid=0 value=7 data= ownership=2 routing=0x16", display.Events);
            // '4' is not among the keys given to PS, so it stays with CS. Under this context it
            // gives only an opcode 0x03 event, as the next assertion checks.
            Assert.Contains("UaLink event opcode=0x03 objectid=0 value=4 data= ownership=1 routing=0x15", display.Events);
            Assert.DoesNotContain("opcode=0x01 objectid=0 value=4", display.Events);
        }
    }

    [Fact]
    public void WhatAWidgetTakes_GoesToTheCallServerForThatObject()
    {
        using (Display display = new Display())
        {
            // Grid 1 rows are 24 pixels high. The action box takes row 1, the list box rows 2 to
            // 4, the check box row 5 and the input box row 6.
            display.Send(1055, 0, "C_actionbox_t", "objectid=0x500 anchorid=0x11 grid=1 x=0 y=1 w=10 h=1 visible=1 label=\"Menu\"");
            display.Send(1058, 0, "C_listbox_t", "objectid=0x501 anchorid=0x11 grid=1 x=0 y=2 w=20 h=3 visible=1 count=3 item1.label=\"A\" item2.label=\"B\" item2.value=\"b\" item2.ownership=2 item3.label=\"C\" item3.value=\"c\"");
            display.Send(1084, 0, "C_checkbox_t", "objectid=0x502 anchorid=0x11 grid=1 x=0 y=5 h=1 visible=1 label=\"Forward\"");
            display.Send(1081, 0, "C_inputbox_t", "objectid=0x503 anchorid=0x11 grid=1 x=0 y=6 w=20 h=1 visible=1");

            // y=30 falls in row 1, the action box. y=84 falls in row 3, which is the second row of
            // the list box and so item 2 (value 1).
            display.Click(50, 30);
            display.Click(50, 84);
            // Down moves the list from item 2 to item 3. Item 3 has no ownership of its own, so
            // its event goes to CS with value 2.
            display.Key(Keys.Down);
            // y=132 falls in row 5, so this click toggles the check box.
            display.Click(50, 132);
            // The test expects the digits and Enter to end up as the input box's value "42" in an
            // opcode 0x09 event.
            display.Type('4');
            display.Type('2');
            display.Key(Keys.Enter);

            Assert.Contains("UaLink event opcode=0x05 objectid=1280 value=0 data=Menu ownership=1 routing=0x15", display.Events);
            Assert.Contains("UaLink event opcode=0x07 objectid=1281 value=1 data=b ownership=2 routing=0x16", display.Events);
            Assert.Contains("UaLink event opcode=0x07 objectid=1281 value=2 data=c ownership=1 routing=0x15", display.Events);
            Assert.Contains("UaLink event opcode=0x08 objectid=1282 value=1 data=Forward ownership=1", display.Events);
            Assert.Contains("UaLink event opcode=0x09 objectid=1283 value=0 data=42 ownership=1", display.Events);
            // No raw key event reaches the call server while these widgets take the input.
            Assert.DoesNotContain("opcode=0x01", display.Events);
        }
    }

    [Fact]
    public void KeysSentToAShownInputBox_GoDownTheDisplaysChain()
    {
        using (Display display = new Display())
        {
            display.Send(1058, 0, "C_listbox_t", "objectid=0x600 anchorid=0x11 grid=1 x=0 y=2 w=32 h=3 visible=1 count=3 item1.label=\"A\" item2.label=\"B\" item3.label=\"C\"");
            display.Send(1081, 0, "C_inputbox_t", "objectid=0x601 anchorid=0x11 grid=1 x=0 y=6 w=14 h=1 visible=1");
            // The input box's TextBox is taken from the object table so that keys can be posted
            // straight to its window.
            TextBox focused = ((NOEInputBox)NOEManager.objects[(ushort)0x601]).inputBox;

            // Down and F1 go to the TextBox. Down is still expected to move the list box, and F1
            // is expected to come out as a raw key event with value 18.
            display.Key(Keys.Down, focused);
            display.Key(Keys.F1, focused);
            display.Type('4', focused);
            display.Type('2', focused);
            // The backspace removes the '2', so Enter sends the value "4".
            display.Type('\b', focused);
            display.Key(Keys.Enter, focused);

            Assert.Contains("UaLink event opcode=0x07 objectid=1536 value=1", display.Events);
            Assert.Contains("UaLink event opcode=0x01 objectid=0 value=18", display.Events);
            Assert.Contains("UaLink event opcode=0x09 objectid=1537 value=0 data=4 ownership=1", display.Events);
        }
    }

    [Fact]
    public void AClickOnADialogsAction_SendsIt_AndNoClickInsideTheDialogReachesTheWidgetsBeneath()
    {
        using (Display display = new Display())
        {
            // The list box covers y 48 to 144. The dialog lies on top of it at x 40 to 280 and y
            // 48 to 120.
            display.Send(1058, 0, "C_listbox_t", "objectid=0x700 anchorid=0x11 grid=1 x=0 y=2 w=32 h=4 visible=1 count=4 item1.label=\"A\" item2.label=\"B\" item3.label=\"C\" item4.label=\"D\"");
            display.Send(1071, 2, "C_dialogbox_t", "objectid=0x701 anchorid=0x11 grid=1 x=4 y=2 w=24 h=3 visible=1 count=2 label=\"Accept?\" item1.action_label=\"Yes\" item1.action_value=\"y\" item2.action_label=\"No\" item2.action_value=\"n\"");

            // y=108 is the dialog's last row. x=200 is expected to hit the second action, "No",
            // which is sent as value 1 with data "n".
            display.Click(200, 108);
            // This point lies inside the dialog and over the list box. Neither the first action
            // nor the list box (1792) may react to it.
            display.Click(50, 60);

            Assert.Contains("UaLink event opcode=0x06 objectid=1793 value=1 data=n ownership=2 routing=0x16", display.Events);
            Assert.DoesNotContain("opcode=0x06 objectid=1793 value=0", display.Events);
            Assert.DoesNotContain("objectid=1792", display.Events);
        }
    }

    [Fact]
    public void AClickOnAnAomLabel_SendsThatAomKey_AndAResetEmptiesTheKeyboard()
    {
        using (Display display = new Display())
        {
            // The AOM keyboard is built by hand with id 0x40 and three labels placed 20 pixels
            // apart.
            Aom_keyboard keyboard = new Aom_keyboard();
            AomInfos infos = new AomInfos(0x40, 3);
            keyboard.aomInfos = infos;
            infos.createLabels(3);
            for (uint i = 0; i < 3; i++)
                infos.set_label_parameters(i, 0, (int)i * 20, "Key " + i, false);
            // OnMouseDown is protected, so it is called through reflection on label 1. The test
            // expects an opcode 0x0A event for object 64 with value 1.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(infos.getLabels()[1], new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
            Assert.Contains("UaLink event opcode=0x0A objectid=64 value=1 data= ownership=1", display.Events);
            Assert.Equal(3, keyboard.Controls.Count);

            // Message 1037 carries no struct. The test expects it to remove all three labels from
            // the keyboard.
            display.Send(1037);
            Assert.Equal(0, keyboard.Controls.Count);
        }
    }
}
