/*
 * Data loader chain that runs the base loaders' setup and then appends a COPLoader.
 */
using UnityEngine;

using com.galmetia.app.common;
using com.galmetia.loader;

using game.data;

namespace game {
public class RENVARELLoaderChain: LoaderChain {
	protected override void initLoaders()	{
		base.initLoaders();
		add(new COPLoader());
	}
}
}
