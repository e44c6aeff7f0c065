/*
 * Deserializes the spineboy.json export from the data folder into SkeletonJsonModel. It checks
 * defaults for fields the JSON leaves out alongside values it sets: bone parent, scale and inherit
 * flags, slot colour and blend, attachment types, events, and animation curves.
 */
using System.IO;
using Newtonsoft.Json;
using Spine;
using Spine.Custom;
using UnityEngine;
using Xunit;

public class MyJsonSchemaModelTests
{
    [Fact]
    public void AnExportedSkeletonDeserializesWithItsDefaultsEventsAndCurves()
    {
        string json = File.ReadAllText(Path.Combine(EngineHost.DataPath, "Resources", "Animations", "spineboy.json"));

        var model = JsonConvert.DeserializeObject<SkeletonJsonModel>(json);

        SkeletonJsonModel.MyBone root = model.bones[0], death = model.bones[4];
        // The root bone has no parent, so parent defaults to empty, both scales to 1 and both
        // inherit flags to true.
        Assert.Equal((string.Empty, 1f, 1f, true, true), (root.parent, root.scaleX, root.scaleY, root.inheritScale, root.inheritRotation));
        Assert.Equal(("hip", 2f, 1f, false), (death.parent, death.scaleX, death.scaleY, death.inheritRotation));
        Assert.Equal(("FFFFFFFF", BlendMode.normal, BlendMode.additive), (model.slots[0].color, model.slots[0].blend, model.slots[1].blend));
        Assert.Equal(AttachmentType.region, model.skins["default"]["torso"]["torso"].type);
        Assert.Equal(AttachmentType.boundingbox, model.skins["default"]["flash"]["flash"].type);
        SkeletonJsonModel.Event footstep = model.events["footstep"];
        Assert.Equal((1, 0.5f, "step"), (footstep.Int, footstep.Float, footstep.String));
        SkeletonJsonModel.Animation.BoneTimeline.BoneCoordTimeline[] jump = model.animations["jump"].bones["hip"].translate;
        // A curve given as numbers comes back as comma-joined text, while a stepped curve keeps
        // the word.
        Assert.Equal(("0.25,0,0.75,1", 40f), (jump[0].curve, jump[1].y));
        Assert.Equal("stepped", model.animations["run"].bones["torso"].rotate[1].curve);
        Assert.Equal(("footstep", 2), (model.animations["run"].events[1].name, model.animations["run"].events[1].Int));
    }
}
